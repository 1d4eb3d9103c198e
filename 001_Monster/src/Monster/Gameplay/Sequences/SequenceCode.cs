/*
 * Runs the game's scripted level sequences. A SequenceCode game object builds one Sequence and
 * forwards PostLevelLoad, Update, Draw and DrawUI to it. That Sequence is either a hand-written
 * state machine chosen by number or a ScriptedSequence whose hooks run through LuaApi. On a fresh
 * start each Sequence looks up level objects, markers and polygons by name through SequenceCode's
 * Require methods and records them in dictionaries; its SequenceData saves and restores those
 * dictionaries, so a reload finds the same names without searching the level again. The numbered
 * sequences keep a state enum plus the shared timer, and TestForProgress both switches the state
 * and rearms the timer for the next step. SequenceCode also drives the screen cells effect, saves
 * a one-off checkpoint on the first Update after a fresh start, and marks the end through Finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Gameplay;
using Monster.Gameplay.AI;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Objects.Components;
using Monster.Gameplay.Sequences;
using Monster.Gameplay.Sequences.Credits;
using Monster.Gameplay.Weapons;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.SaveState;
using Monster.Scene;
using static Monster.SaveState.DataBindMode;
using static Monster.SaveState.LevelObjectSaveMode;

namespace Monster.Gameplay.Sequences {
	/// <summary>
	/// Game object that owns the active Sequence. The nested sequence classes call its private
	/// Finish through their seq field, which C# allows because they are nested inside it.
	/// </summary>
	public class SequenceCode : GameObject, ISaveable {
		/// <summary>
		/// Save model for the outer object: only the sequence reference is bound, and OnSave and
		/// OnLoad hand straight over to the generic SaveData and LoadData.
		/// </summary>
		public class Data : DataModel<SequenceCode> {
			/// <summary>
			/// Reference to the owned Sequence, written and restored by the binder together with
			/// the sequence's own Data.
			/// </summary>
			[BindData(PRE_INIT, "", false, ANY, 142)] public Ref sequence;

			public override void OnSave(DataInstances instances, SequenceCode entity) {
				SaveData(instances, entity);
			}

			public override void OnLoad(DataInstances instances, GameSystem game, SequenceCode entity) {
				LoadData(instances, game, entity);
			}
		}
		/// <summary>
		/// Sequence whose behaviour comes from a script. LoadScript must run before PreInitialize,
		/// because PreInitialize passes the stored code and name to LuaApi.Init.
		/// </summary>
		public class ScriptedSequence : Sequence, ISaveable {
			public class Data : SequenceData<ScriptedSequence> {
				[BindData(PRE_INIT, "", false, ANY, 129)] public string code;
				[BindData(PRE_INIT, "", false, ANY, 130)] public string name;
			}
			/// <summary>
			/// Created in PreInitialize and disposed with this sequence; every later hook is called
			/// through it.
			/// </summary>
			private LuaApi luaApi;
			private string name;
			private string code;
			/// <summary>
			/// Script function references start at -1 and are filled only when Init succeeds;
			/// PostLevelLoad skips its call while postLevelLoadFunc is still -1.
			/// </summary>
			private int postLevelLoadFunc = -1;
			private int updateFunc = -1;
			private int drawFunc = -1;
			private int drawUIFunc = -1;

			[LuaExclude] public ScriptedSequence() {
			}

			/// <summary>
			/// Releases the script runtime that PreInitialize built.
			/// </summary>
			protected override void DisposeManaged() {
				luaApi.Dispose();
			}
			/// <summary>
			/// Only stores the script text and name; nothing runs until PreInitialize, and the
			/// engine argument is not used.
			/// </summary>
			[LuaExclude] public void LoadScript(EngineSystem engine, string code, string name) {
				this.name = name;
				this.code = code;
			}
			/// <summary>
			/// Uses the game argument, not the game field, because InitializeScripted calls this
			/// before Sequence.Initialize sets the field. Engine and the sequence itself are
			/// exposed before Init, so the script's create function can already reach them.
			/// </summary>
			[LuaExclude] public override void PreInitialize(GameSystem game) {
				luaApi = new LuaApi(game.Engine);
				luaApi.AddObjAccessor("get_Engine", game.Engine);
				luaApi.AddObjAccessor("get_Sequence", this);
				if (luaApi.Init(code, name)) {
					// All four hook references are fetched before create runs; level objects are
					// not exposed to the script until PostLevelLoad.
					updateFunc = luaApi.GetGlobalRef("update");
					drawFunc = luaApi.GetGlobalRef("draw");
					drawUIFunc = luaApi.GetGlobalRef("drawUI");
					postLevelLoadFunc = luaApi.GetGlobalRef("postLevelLoad");
					luaApi.Call("create");
				}
			}
			[LuaExclude] public override void PostLevelLoad() {
				// Game, level and player manager are exposed only now that the level exists, so
				// scripts can use them from postLevelLoad on but not from create.
				luaApi.AddObjAccessor("get_Game", game);
				luaApi.AddObjAccessor("get_Level", game.Level);
				luaApi.AddObjAccessor("get_PlayerManager", game.Level.Players);
				if (postLevelLoadFunc != -1) {
					// Passes one argument, whether this load came from a save, so the script can
					// tell a reload from a first start.
					luaApi.CallRef(postLevelLoadFunc, 1, isLoadingFromSave);
				}
			}
			[LuaExclude] public override void Update() {
				// Runs the script's garbage collection step every frame, before the update hook.
				luaApi.GC();
				luaApi.CallRef(updateFunc);
			}
			[LuaExclude] public override void Draw(BatchManager batches) {
				luaApi.CallRef(drawFunc);
			}
			[LuaExclude] public override void DrawUI(BatchManager batches) {
				luaApi.CallRef(drawUIFunc);
			}
		}
		/// <summary>
		/// First hand-written sequence. The controlled agent leads two human followers and a scout
		/// drone through a door puzzle, the C4 placement, a walk that lays wire to a detonator, and
		/// the explosion; then everyone walks off left until the agent enters the final polygon.
		/// Update runs one state per frame and moves the actors only through their three
		/// SequenceActorControllers.
		/// </summary>
		[LuaExclude] public class Sequence0 : Sequence, ISaveable {
			/// <summary>
			/// Only the state and the progress flags are saved; object references and positions are
			/// fetched again by name in PostLevelLoad.
			/// </summary>
			public class Data : SequenceData<Sequence0> {
				[BindData(PRE_INIT, "", false, ANY, 83)] public Sequence0State state;
				[BindData(PRE_INIT, "", false, ANY, 85)] public int dronePhotos;
				[BindData(PRE_INIT, "", false, ANY, 87)] public bool isC4Planted;
				[BindData(PRE_INIT, "", false, ANY, 88)] public bool isWireHookedToC4;
				[BindData(PRE_INIT, "", false, ANY, 90)] public bool bomberFinished;
				[BindData(PRE_INIT, "", false, ANY, 91)] public bool assistantFinished;
				[BindData(PRE_INIT, "", false, ANY, 92)] public bool droneFinished;
			}
			/// <summary>
			/// States advance in declaration order, except that DISCOVERY can switch to
			/// DISCOVERY_EXAMINATION before reaching DISCOVERY_WAIT.
			/// </summary>
			public enum Sequence0State {
				INIT,
				DISCOVERY,
				DISCOVERY_EXAMINATION,
				DISCOVERY_WAIT,
				C4_PLANT_WAIT,
				DETONATOR_PLANT,
				DETONATOR_PLANT_WAIT,
				EXPLOSION,
				ENDING,
			}
			Human mainAgent, assistant, bomber;
			ScoutDrone drone;
			Sequence0State state = Sequence0State.INIT;
			Vector2 examinationSpot, droneSafety, c4PlantSite, bomberSafety, assistantSafety,
				assistantsExaminationSpot;
			/// <summary>
			/// Spots the drone flies to while taking photos; DISCOVERY_WAIT picks the entry at
			/// index dronePhotos.
			/// </summary>
			Vector2[] photoSpots;
			Vector2 detonatorPlantSite;
			Vector2 endAssistant, endBomber, endDrone;
			Vector2[] playerFinal;
			int dronePhotos = 0;
			bool isC4Planted = false, isWireHookedToC4 = false;
			bool bomberFinished = false, assistantFinished = false, droneFinished = false;
			C4 c4;
			PowerSwitch detonator;
			VerletObject wire;
			GenericInteraction interactionObstacle, interactionBricks, interactionC4, interactionDoor;
			Obstacle obs1;
			/// <summary>
			/// While the agent stands inside droneNogo or droneNogo2 during INIT, the drone parks
			/// at the matching position instead of trailing the agent.
			/// </summary>
			Vector2 droneNogoPosition;
			Vector2[] droneNogo;
			Vector2 droneNogo2Position;
			Vector2[] droneNogo2;
			Door jammedDoor;
			/// <summary>
			/// Rebuilt on every PostLevelLoad and not saved; each one is attached to a single
			/// actor's brain.
			/// </summary>
			SequenceActorController assistantController, bomberController, droneController;
			/// <summary>
			/// Random gap of 0.5 to 3 seconds between the bomber's idle animations.
			/// </summary>
			TimeTracker interactionCooldown;
			Pathfinder pathfinder;

			public Sequence0() {
			}
			/// <summary>
			/// Looks up every named object, marker and polygon, then either creates the sequence's
			/// own objects (fresh start) or fetches them under the names they were added with
			/// (reload). Names must match the level exactly, because GetObject, GetMarker and
			/// GetPolygon throw when one is missing.
			/// </summary>
			public override void PostLevelLoad() {
				if (!isLoadingFromSave) {
					// Fresh start only; on a reload these flags come from the save, so the ending
					// resumes where it was.
					droneFinished = assistantFinished = bomberFinished = false;
				}
				game.MusicState.recognizeUltimateImpersonation = false;
				mainAgent = GetObject("special_impersonation") as Human;
				assistant = GetObject("follower1") as Human;
				bomber = GetObject("follower2") as Human;
				drone = GetObject("drone") as ScoutDrone;
				interactionObstacle = GetObject("int1") as GenericInteraction;
				interactionBricks = GetObject("interaction_bricks") as GenericInteraction;
				interactionC4 = GetObject("interaction_c4") as GenericInteraction;
				interactionDoor = GetObject("interaction_door") as GenericInteraction;
				obs1 = GetObject("obs1") as Obstacle;
				jammedDoor = GetObject("jammed_door") as Door;
				assistantSafety = GetMarker("assistant_safety");
				bomberSafety = GetMarker("bomber_safety");
				examinationSpot = GetMarker("examination_spot");
				droneSafety = GetMarker("drone_safety");
				c4PlantSite = GetMarker("c4_plant_site");
				detonatorPlantSite = GetMarker("detonator_plant_site");
				assistantsExaminationSpot = GetMarker("assistants_examination_spot");
				endAssistant = GetMarker("end_assistant");
				endBomber = GetMarker("end_bomber");
				endDrone = GetMarker("end_drone");
				droneNogo = GetPolygon("drone_nogo");
				droneNogoPosition = GetMarker("drone_nogo_position");
				droneNogo2 = GetPolygon("drone_nogo2");
				droneNogo2Position = GetMarker("drone_nogo2_position");
				playerFinal = GetPolygon("player_final");
				photoSpots = new Vector2[] {
					GetMarker("examination_photo1"),
					GetMarker("examination_photo2"),
					GetMarker("examination_photo3"),
					GetMarker("examination_photo_rest"),
				};
				// After the first run the created objects exist only in the save, so a reload
				// fetches them by their underscore names instead of creating them again.
				if (!isLoadingFromSave) {
					InitializeCustomObjects();
				} else {
					c4 = GetObject("_c4") as C4;
					detonator = GetObject("_detonator") as PowerSwitch;
					wire = GetObject("_wire") as VerletObject;
				}
				interactionCooldown = new TimeTracker(game.Engine, 0.5f);
				pathfinder = game.Level.Pathfinder;
				// All three controllers share the level pathfinder: the humans query platformer
				// nodes and the drone queries floater nodes. The two follower controllers differ
				// only in their last argument, 0.8 for the assistant and 0.5 for the bomber.
				assistantController = new SequenceActorController().Initialize(game, pathfinder, Pathfinder.QueryPlatformerNodes, 1.0f, 256f, 1024, 0.8f);
				bomberController = new SequenceActorController().Initialize(game, pathfinder, Pathfinder.QueryPlatformerNodes, 1.0f, 256f, 1024, 0.5f);
				droneController = new SequenceActorController().Initialize(game, pathfinder, Pathfinder.QueryFloaterNodes, 1.25f, 80f, 1024, 1.0f);
				assistantController.SetOwner(assistant);
				bomberController.SetOwner(bomber);
				droneController.SetOwner(drone);
				// Two extra drone-only settings, with the same values Sequence1 and Sequence2 use.
				droneController.SetupController1(1.0f, 0f, 80f);
				droneController.SetupController2(2.0f, 0f, 20f);
				// Attaches each controller to its actor's brain; from here on Update moves the
				// actors only through these controllers.
				assistant._HasBrain_Brain.SetController(assistantController);
				bomber._HasBrain_Brain.SetController(bomberController);
				drone._HasBrain_Brain.SetController(droneController);
			}
			/// <summary>
			/// Fresh start only. Objects are created through AddObject so they land in the saved
			/// objects dictionary, and PostLevelLoad can fetch them by name on a reload.
			/// </summary>
			private void InitializeCustomObjects() {
				// Gives the player control of the impersonated agent.
				game.Level.Players.Control(new Handle(mainAgent));
				// The C4 interaction starts disabled; C4PlantPuzzle enables it once DISCOVERY's
				// timer has run out.
				interactionC4.EnabledState.SetState(0f);
				// Switching on the obstacle interaction feeds the jammed door's circuit node.
				interactionObstacle.CircuitNode.ConnectTo(jammedDoor.CircuitNode, -1);
				// The evaluator returns the node unchanged, so the bricks interaction drives the
				// lamp directly; in INIT, that interaction turning on is what moves the sequence
				// forward.
				seq.ConnectObjects((value, node) => node, "interaction_bricks", "bricks_lamp");
				// The C4 is created non-lethal here but is not placed in any chamber until
				// C4PlantPuzzle adds it to the current one.
				c4 = AddObject("_c4", new C4().Initialize(game, false, Vector2.Zero,
					GetPolygon("c4_site"), false)) as C4;
				c4.isLethal = false;
				detonator = AddObject("_detonator", new PowerSwitch().Initialize(game, 
					GetMarker("detonator_site"), false, false, -1f, 0, PowerSwitchVariant.DETONATOR, 
					false, false, 0.5f)) as PowerSwitch;
				// The detonator's output drives the C4's circuit node.
				detonator.CircuitNode.ConnectTo(c4.CircuitNode, -1);
				VerletObjectSettings settings = VerletObjectSettings.defaultSettings;
				settings.sprite = "Objects/lamp_cord";
				// The rope length is the straight distance between the two ends: ends 120 apart on
				// X and 50 apart on Y give 130.
				settings.customLength = (c4.Position - detonator.Position).Length();
				settings.isCatenary = false;
				settings.segmentLength = 8;
				settings.massMultiplier = 4.0f;
				wire = AddObject("_wire", new VerletObject().Initialize(game,
					c4.Position, detonator.Position, ref settings)) as VerletObject;
				// The wire collides only with solid level geometry.
				wire.CollideWith = CollisionMask.LEVEL_SOLID;
			}
			/// <summary>
			/// Per-frame state machine. Each case steers all three actors for that state and
			/// usually ends with TestForProgress, which moves to the next state and rearms the
			/// timer.
			/// </summary>
			public override void Update() {
				// Reapplied every frame.
				drone.SetImmuneToWater();
				switch (state) {
					default:
						assistantController.Reset();
						bomberController.Reset();
						droneController.Reset();
						break;
					// The followers trail the agent at distances 32 and 48; the drone trails it
					// too, except inside the two no-go polygons.
					case Sequence0State.INIT:
						assistantController.Follow(32f, mainAgent.Position);
						bomberController.Follow(48f, mainAgent.Position);
						// Outside the no-go areas the drone heads for a flyable target that
						// FindFlyableTarget picks from the agent's position and the point (48,
						// -64) from it.
						if (EngineMath.IsPointInPoly(mainAgent.Position, droneNogo)) droneController.FollowFloat(32f, droneNogoPosition, 0f);
						else if (EngineMath.IsPointInPoly(mainAgent.Position, droneNogo2)) droneController.FollowFloat(32f, droneNogo2Position, 0f);
						else droneController.FollowFloat(32f, 
							game.Level.Pathfinder.FindFlyableTarget(
								mainAgent.Position,
								mainAgent.Position + new Vector2(48f, -64f)), 0f);
						// The door puzzle is polled only during INIT.
						DoorObstaclePuzzle();
						// Turning on the bricks interaction leads to DISCOVERY and sets the timer
						// to 0.25 seconds; C4PlantPuzzle waits that out before enabling the C4
						// interaction.
						TestForProgress(interactionBricks.CircuitNode.IsOn, Sequence0State.DISCOVERY, 0.25f);
						break;
					// The bomber heads for the endAssistant marker while the assistant and the
					// drone go to their examination spots.
					case Sequence0State.DISCOVERY:
						bomberController.Follow(24f, endAssistant);
						bool droneFinishedExamining = droneController.FollowFloat(32f, examinationSpot, 8f);
						bool assistantFinishedExamining = assistantController.Follow(8f, assistantsExaminationSpot);
						// The assistant's arrival switches straight to DISCOVERY_EXAMINATION
						// without touching the timer, so the C4 delay set on entering DISCOVERY
						// keeps running.
						if (assistantFinishedExamining) {
							assistant.PlayInteraction(InteractionAnimationType.EXAMINE, -1);
							state = Sequence0State.DISCOVERY_EXAMINATION;
						}
						C4PlantPuzzle();
						// Leaving DISCOVERY needs both examiners in place, the C4 interaction used
						// and the timer run out; the next state gets 10 seconds.
						TestForProgress(droneFinishedExamining && assistantFinishedExamining
							&& interactionC4.CircuitNode.IsOn && timer.IsFinished, Sequence0State.DISCOVERY_WAIT, 10f);
						break;
					// Same as DISCOVERY, except the assistant backs off to its safety spot and no
					// longer has to arrive anywhere.
					case Sequence0State.DISCOVERY_EXAMINATION:
						bomberController.Follow(24f, endAssistant);
						droneFinishedExamining = droneController.FollowFloat(32f, examinationSpot, 8f);
						assistantController.Follow(16f, assistantSafety, false);
						C4PlantPuzzle();
						TestForProgress(droneFinishedExamining && interactionC4.CircuitNode.IsOn
							&& timer.IsFinished, Sequence0State.DISCOVERY_WAIT, 10f);
						break;
					// Lasts at least the 10 seconds set on entry. The bomber walks to the plant
					// site and plays with the C4 while the drone takes its photos.
					case Sequence0State.DISCOVERY_WAIT:
						assistantController.Follow(16f, assistantSafety, false);
						bool bomberFinishedPlanting = bomberController.Follow(8f, c4PlantSite, false);
						if (bomberFinishedPlanting) {
							bomber.TurnTo(-1);
							// Each idle animation also calls MountWire again and draws a new
							// cooldown between 0.5 and 3 seconds.
							if (interactionCooldown.IsFinished && bomberFinishedPlanting) {
								bomber.PlayInteraction(InteractionAnimationType.OPEN, bomber.direction);
								c4.MountWire();
								interactionCooldown.Set(game.Random.NextFloatRange(0.5f, 3f));
							}
						}
						// From 1 second into the state the drone flies to the spot for its next
						// photo; after three photos it returns to droneSafety.
						if (timer.ProgressSeconds > 1f && dronePhotos < 3) droneController.FollowFloat(32f, photoSpots[dronePhotos], 0f);
						else droneController.FollowFloat(32f, droneSafety, 8f);
						// The threshold is 2 plus 2 per photo taken, so photos fire at 2, 4 and 6
						// seconds; the count stops at 3.
						if (timer.ProgressSeconds > (2f + 2 * dronePhotos) && dronePhotos < 3) {
							droneController.DoUtility();
							dronePhotos++;
							droneController.Aim(drone._Followable_ChamberPosition, c4.Position);
						}
						// No duration is passed, so C4_PLANT_WAIT starts with the timer set to 0.
						TestForProgress(timer.IsFinished && bomberFinishedPlanting, Sequence0State.C4_PLANT_WAIT);
						break;
					// The bomber stays at the plant site and picks OPEN or EXAMINE at random on
					// each cooldown, until the wire can be hooked to the C4.
					case Sequence0State.C4_PLANT_WAIT:
						droneController.FollowFloat(32f, droneSafety, 8f);
						bool assistantFinishedWaiting = assistantController.Follow(8f, assistantSafety, false);
						bomberFinishedPlanting = bomberController.Follow(8f, c4PlantSite, false);
						if (bomberFinishedPlanting) {
							bomber.TurnTo(-1);
						}
						if (interactionCooldown.IsFinished && bomberFinishedPlanting) {
							if (game.Random.NextFloat() > 0.5f) {
								bomber.PlayInteraction(InteractionAnimationType.OPEN, bomber.direction);
								c4.MountWire();
							} else {
								bomber.PlayInteraction(InteractionAnimationType.EXAMINE, bomber.direction);
							}
							interactionCooldown.Set(game.Random.NextFloatRange(0.5f, 3f));
						}
						if (assistantFinishedWaiting) {
							assistant.TurnTo(-1);
						}
						// Moves the wire into the C4's chamber, activates it only if the camera is
						// in that chamber, pins its A end on the C4 and records the hook.
						if (timer.IsFinished && bomberFinishedPlanting) {
							Chamber chamber = game.Level.GetChamber(c4.Position);
							chamber.AddObject(wire, ObjectSystemAssignMode.SORT_IMMEDIATELY);
							if (game.Camera.CurrentChamber == chamber) wire.OnChamberActivate();
							wire.FixA(c4.Position);
							isWireHookedToC4 = true;
						}
						// Sets 8 seconds, which UnwindWire uses, through timer.Progress, as the
						// time for unwinding the wire.
						TestForProgress(isWireHookedToC4, Sequence0State.DETONATOR_PLANT, 8f);
						break;
					// The bomber walks to the detonator site while UnwindWire pays out wire behind
					// him over the 8 second timer.
					case Sequence0State.DETONATOR_PLANT:
						droneFinishedExamining = droneController.FollowFloat(32f, droneSafety, 8f);
						assistantFinishedWaiting = assistantController.Follow(8f, assistantSafety, false);
						bomberFinishedPlanting = bomberController.Follow(8f, detonatorPlantSite, false);
						if (assistantFinishedWaiting) {
							assistant.TurnTo(-1);
						}
						UnwindWire();
						// Needs every actor in place and the 8 seconds spent; on that frame the
						// bomber plays PLACE, and the next state gets 0.25 seconds.
						if (TestForProgress(bomberFinishedPlanting && droneFinishedExamining &&
							assistantFinishedWaiting && timer.IsFinished, Sequence0State.DETONATOR_PLANT_WAIT, 0.25f)) {
							bomber.PlayInteraction(InteractionAnimationType.PLACE, bomber.direction);
						}
						break;
					// The bomber stays near the detonator's position, which is not placed in any
					// chamber yet, while the short timer runs.
					case Sequence0State.DETONATOR_PLANT_WAIT:
						droneController.FollowFloat(32f, droneSafety, 8f);
						assistantController.Follow(16f, assistantSafety, false);
						bomberController.Follow(32f, detonator.Position, false);
						assistant.TurnTo(-1);
						// After the 0.25 seconds the detonator is added to the C4's chamber and
						// the wire's B end is pinned to it; EXPLOSION gets 1 second.
						if (TestForProgress(timer.IsFinished, Sequence0State.EXPLOSION, 1f)) {
							game.Level.GetChamber(c4.Position).AddObject(detonator, ObjectSystemAssignMode.SORT_IMMEDIATELY);
							wire.FixB(detonator.Position);
						}
						break;
					// The bomber retreats. The detonator is enabled only after the 1 second timer
					// has run out, so it cannot be used earlier.
					case Sequence0State.EXPLOSION:
						droneController.FollowFloat(32f, droneSafety, 8f);
						assistantController.Follow(16f, assistantSafety, false);
						bool bomberRetreated = bomberController.Follow(8f, bomberSafety, false);
						assistant.TurnTo(-1);
						if (bomberRetreated) {
							bomber.TurnTo(-1);
						}
						detonator.EnabledState.SetState(timer.IsFinished ? 1f : 0f);
						// Using the detonator leads to ENDING with 4 seconds and frees the wire's
						// C4 end.
						if (TestForProgress(detonator.CircuitNode.IsOn, Sequence0State.ENDING, 4f)) {
							wire.LooseA();
						}
						break;
					// Each actor first reaches its end point and then keeps moving left until it
					// is inside playerFinal; the agent entering that polygon finishes the
					// sequence.
					case Sequence0State.ENDING:
						if (!droneFinished)
							droneFinished = droneController.FollowFloat(32f, endDrone, 0f);
						else {
							// Once past endDrone, the drone drifts left at x = -2 while y steers
							// it back to endDrone's height: 20 units below that height gives y =
							// -4.
							Vector2 drone_position = drone._Followable_ChamberPosition;
							if (!EngineMath.IsPointInPoly(drone_position, playerFinal)) {
								droneController.x = -2f;
								droneController.y = (endDrone.Y - drone_position.Y) * 0.2f;
								droneController.isMoving = true;
							} else {
								droneController.isMoving = false;
							}
						}
						// The assistant stands facing left for the first 2 seconds of ENDING, then
						// walks left until its X reaches endAssistant's X; the bomber does the
						// same after 1 second.
						if (!assistantFinished) {
							if (timer.ProgressSeconds > 2f) {
								assistantController.Reset();
								assistantController.x = -1f;
								assistantController.isMoving = true;
								// Latched once reached; after that only the playerFinal check
								// keeps it walking.
								assistantFinished = assistant.Position.X <= endAssistant.X;
							} else {
								assistantController.Reset();
								assistant.TurnTo(-1);
							}
						} else {
							assistantController.Reset();
							if (!EngineMath.IsPointInPoly(assistant.Position, playerFinal)) {
								assistantController.x = -1f;
								assistantController.isMoving = true;
							}
						}
						if (!bomberFinished) {
							if (timer.ProgressSeconds > 1f) {
								bomberController.Reset();
								bomberController.x = -1f;
								bomberController.isMoving = true;
								bomberFinished = bomber.Position.X <= endBomber.X;
							} else {
								bomberController.Reset();
								bomber.TurnTo(-1);
							}
						} else {
							bomberController.Reset();
							if (!EngineMath.IsPointInPoly(bomber.Position, playerFinal)) {
								bomberController.x = -1f;
								bomberController.isMoving = true;
							}
						}
						// Marks the SequenceCode finished, beats the level toward the overworld
						// and starts the cells fade.
						if (EngineMath.IsPointInPoly(mainAgent.Position, playerFinal)) {
							seq.Finish();
							game.Level.Beat("overworld");
							game.Engine.CellsEffect.FadeTo(1f, 1f);
						}
						break;
				}
			}
			/// <summary>
			/// Polled in DISCOVERY and DISCOVERY_EXAMINATION. The C4 interaction is enabled once
			/// the timer has run out. Its first use places the C4 in the camera's current chamber,
			/// activates it and arms it.
			/// </summary>
			private void C4PlantPuzzle() {
				if (timer.IsFinished) {
					if (!interactionC4.EnabledState.IsOn)
						interactionC4.EnabledState.SetState(1f);
					// isC4Planted is saved, so a reload after planting does not add the C4 a
					// second time.
					if (interactionC4.CircuitNode.IsOn && !isC4Planted) {
						game.Camera.CurrentChamber.AddObject(c4, ObjectSystemAssignMode.SORT_IMMEDIATELY);
						c4.OnChamberActivate();
						c4.Arm();
						isC4Planted = true;
					}
				}
			}
			/// <summary>
			/// Shared step helper. When condition holds it switches the state, restarts the timer
			/// at the given seconds (0 by default) and returns true, so a caller can run one-off
			/// actions on the frame of the change.
			/// </summary>
			private bool TestForProgress(bool condition, Sequence0State nextState, float timer = 0f) {
				if (condition) {
					state = nextState;
					this.timer.Set(timer);
					return true;
				}
				return false;
			}
			/// <summary>
			/// Runs once, because of the IsTornOff check: knocks the obstacle off with a push along
			/// +X, puffs smoke and disables the door interaction.
			/// </summary>
			private void DoorObstaclePuzzle() {
				if (interactionObstacle.CircuitNode.IsOn && !obs1.IsTornOff) {
					Body obs1_body = obs1.GetBody();
					obs1.Unattach(new Vector2(1f, 0), obs1_body, 3f, 1.2f);
					// Four pairs of smoke bursts with mirrored horizontal velocities of 0.1,
					// 0.225, 0.35 and 0.475.
					for (int i = 0; i < 4; ++i) {
						game.AllParticles.Smoke.Explode(obs1_body.center.Position, 
							10, 0.4f, new Vector2(0.1f + 0.125f * i, 0f), new Color(0.2f, 0.2f, 0.2f), 3f, 1f);
						game.AllParticles.Smoke.Explode(obs1_body.center.Position, 
							10, 0.4f, new Vector2(-0.1f - 0.125f * i, 0f), new Color(0.2f, 0.2f, 0.2f), 3f, 1f);
					}
					interactionDoor.EnabledState.SetState(0f);
				}
			}
			/// <summary>
			/// Lays the wire from the C4 to the walking bomber: segments already laid stay where
			/// they fell, and the rest are bunched at the bomber.
			/// </summary>
			private void UnwindWire() {
				Vector2 pivot = bomber._Followable_ChamberPosition;
				// The B end follows the bomber every frame.
				wire.FixB(pivot);
				// The number of segments laid grows with the timer's progress: 40 segments at 25 %
				// progress give index 10.
				int lastWireObjectIndex = (int) (wire.Count * timer.Progress);
				// Max keeps the index at 0 at the very start, where lastWireObjectIndex - 1 would
				// be -1; the last laid segment has its velocity zeroed.
				wire[Math.Max(0, lastWireObjectIndex - 1)].Velocity = Vector2.Zero;
				// The remaining segments are teleported onto the bomber and stopped; once progress
				// reaches 1, the loop has nothing to do.
				for (int i = lastWireObjectIndex, length = wire.Count; i < length; ++i) {
					wire[i].TeleportTo(pivot);
					wire[i].Velocity = Vector2.Zero;
				}
			}
			public override void Draw(BatchManager batches) {
			}
			private void DrawDebug(BatchManager batches) {
				pathfinder.DrawDebug(batches);
				bomberController.DrawDebug(batches);
				assistantController.DrawDebug(batches);
				droneController.DrawDebug(batches);
			}
		}
		/// <summary>
		/// Second hand-written sequence. The followers and the drone escort the agent to a puzzle
		/// area, wait while the agent clears an obstacle, places a lever and pulls a chain, then
		/// regroup at the end, where the drone photographs the cocoon. The puzzle methods and
		/// Ending are polled every frame whatever the state; the state switch only moves the
		/// actors.
		/// </summary>
		[LuaExclude] public class Sequence1 : Sequence, ISaveable {
			public class Data : SequenceData<Sequence1> {
				[BindData(PRE_INIT, "", false, ANY, 98)] public Sequence1State state;
			}
			public enum Sequence1State {
				INIT,
				PUZZLES,
				PUZZLES_WAIT,
				BRIDGE_UNLOCKED,
				ENDING_UNLOCKED,
				ENDING,
				ENDING_EXAMINE,
			}
			Human mainAgent, assistant, bomber;
			ScoutDrone drone;
			Sequence1State state = Sequence1State.INIT;
			Vector2 droneSafety, bomberSafety, assistantSafety, droneSafety2, bomberSafety2,
				assistantSafety2, droneSafety3, bomberSafety3, assistantSafety3;
			/// <summary>
			/// The agent's position is copied into lastValidPosition only while the agent is inside
			/// this polygon, so in INIT the followers chase only positions recorded inside it.
			/// </summary>
			Vector2[] mainAgentReachable;
			/// <summary>
			/// An actor seen inside this polygon counts as having reached the puzzles; INIT waits
			/// for both followers.
			/// </summary>
			Vector2[] statePuzzles;
			Vector2[] photoSpots;
			int dronePhotos = 0;
			SequenceActorController assistantController, bomberController, droneController;
			TimeTracker interactionCooldown, interactionCooldown2;
			Pathfinder pathfinder;
			Obstacle obstacle;
			FloodGate floodgate;
			PowerSwitch lever;
			Door chainDoor;
			VerletObject chain1, chain2, chain3;
			GenericInteraction interactionDoor, interactionObstacle, interactionLeverBase,
				interactionPickUpLever, interactionPlaceLever, interactionChain, interactionCocoon;
			/// <summary>
			/// Cleared when LeverPuzzle adds the placed lever; PUZZLES_WAIT moves on once it is
			/// false.
			/// </summary>
			bool leverIsBroken = true;
			/// <summary>
			/// These flags are set the first time the actor is seen inside statePuzzles and are not
			/// cleared when it leaves.
			/// </summary>
			bool mainAgentReachedPuzzles = false, assistantReachedPuzzles = false, bomberReachedPuzzles = false;
			Vector2 lastValidPosition;
			Vector2 chain1Start, chain1End, chain2Start, chain2End, chain3Start, chain3End;
			/// <summary>
			/// The chains' current pinned end positions, advanced by ChainPuzzle.
			/// </summary>
			Vector2 chain1CurrentPositionA, chain1CurrentPositionB, chain2CurrentPositionA,
				chain2CurrentPositionB, chain3CurrentPositionA, chain3CurrentPositionB;

			public Sequence1() {
			}
			/// <summary>
			/// Unlike Sequence0, the progress flags reset on every load, including a reload, where
			/// leverIsBroken is taken from the place-lever interaction. Only state is saved.
			/// </summary>
			public override void PostLevelLoad() {
				game.MusicState.recognizeUltimateImpersonation = false;
				mainAgent = GetObject("special_impersonation") as Human;
				assistant = GetObject("follower1") as Human;
				bomber = GetObject("follower2") as Human;
				drone = GetObject("drone") as ScoutDrone;
				assistantSafety = GetMarker("assistant_safety");
				bomberSafety = GetMarker("bomber_safety");
				droneSafety = GetMarker("drone_safety");
				assistantSafety2 = GetMarker("assistant_safety2");
				bomberSafety2 = GetMarker("bomber_safety2");
				droneSafety2 = GetMarker("drone_safety2");
				assistantSafety3 = GetMarker("assistant_safety3");
				bomberSafety3 = GetMarker("bomber_safety3");
				droneSafety3 = GetMarker("drone_safety3");
				mainAgentReachable = GetPolygon("main_agent_reachable");
				statePuzzles = GetPolygon("state_puzzles");
				interactionDoor = GetObject("interaction_door") as GenericInteraction;
				interactionObstacle = GetObject("interaction_obstacle") as GenericInteraction;
				interactionLeverBase = GetObject("interaction_lever_base") as GenericInteraction;
				interactionPickUpLever = GetObject("interaction_pickup_lever") as GenericInteraction;
				interactionPlaceLever = GetObject("interaction_place_lever") as GenericInteraction;
				interactionChain = GetObject("interaction_chain") as GenericInteraction;
				interactionCocoon = GetObject("interaction_cocoon") as GenericInteraction;
				obstacle = GetObject("obstacle") as Obstacle;
				floodgate = GetObject("floodgate") as FloodGate;
				chainDoor = GetObject("chain_door") as Door;
				chain1 = GetObject("chain1") as VerletObject;
				chain2 = GetObject("chain2") as VerletObject;
				chain3 = GetObject("chain3") as VerletObject;
				chain1Start = GetMarker("chain1_start");
				chain1End = GetMarker("chain1_end");
				chain2Start = GetMarker("chain2_start");
				chain2End = GetMarker("chain2_end");
				chain3Start = GetMarker("chain3_start");
				chain3End = GetMarker("chain3_end");
				photoSpots = new Vector2[] {
					GetMarker("examination_photo1"),
					GetMarker("examination_photo2"),
					GetMarker("examination_photo3"),
				};
				if (!isLoadingFromSave) {
					InitializeCustomObjects();
				} else {
					lever = GetObject("_lever") as PowerSwitch;
				}
				interactionCooldown = new  TimeTracker(game.Engine, 0.5f);
				interactionCooldown2 = new  TimeTracker(game.Engine, 0.5f);
				pathfinder = game.Level.Pathfinder;
				// Compared with Sequence0, the follower controllers swap their last arguments (0.5
				// for the assistant, 0.8 for the bomber), and all three use 4096 instead of 1024.
				assistantController = new SequenceActorController().Initialize(game, pathfinder, Pathfinder.QueryPlatformerNodes, 1.0f, 256f, 4096, 0.5f);
				bomberController = new SequenceActorController().Initialize(game, pathfinder, Pathfinder.QueryPlatformerNodes, 1.0f, 256f, 4096, 0.8f);
				droneController = new SequenceActorController().Initialize(game, pathfinder, Pathfinder.QueryFloaterNodes, 1.25f, 80f, 4096, 1.0f);
				assistantController.SetOwner(assistant);
				bomberController.SetOwner(bomber);
				droneController.SetOwner(drone);
				droneController.SetupController1(1.0f, 0f, 80f);
				droneController.SetupController2(2.0f, 0f, 20f);
				assistant._HasBrain_Brain.SetController(assistantController);
				bomber._HasBrain_Brain.SetController(bomberController);
				drone._HasBrain_Brain.SetController(droneController);
				// Seeding these from the chains' current ends lets ChainPuzzle continue from where
				// a saved chain was left.
				chain1CurrentPositionA = chain1.A.Position;
				chain1CurrentPositionB = chain1.B.Position;
				chain2CurrentPositionA = chain2.A.Position;
				chain2CurrentPositionB = chain2.B.Position;
				chain3CurrentPositionA = chain3.A.Position;
				chain3CurrentPositionB = chain3.B.Position;
				leverIsBroken = !(isLoadingFromSave && interactionPlaceLever.CircuitNode.IsOn);
				mainAgentReachedPuzzles = false;
				assistantReachedPuzzles = false;
				bomberReachedPuzzles = false;

			}
			/// <summary>
			/// Fresh start only. Gives the player the agent, wires the chain interaction to the
			/// chain door, and creates the derelict lever that drives the floodgate; the lever is
			/// not placed in a chamber until LeverPuzzle does so.
			/// </summary>
			private void InitializeCustomObjects() {
				game.Level.Players.Control(new Handle(mainAgent));
				interactionChain.CircuitNode.ConnectTo(chainDoor.CircuitNode);
				lever = AddObject("_lever", new PowerSwitch().Initialize(game, 
					GetMarker("lever_marker"), true, false, -1, 0, PowerSwitchVariant.DERELICT, 
					false, false, 0.5f)) as PowerSwitch;
				lever.CircuitNode.ConnectTo(floodgate.CircuitNode);
			}
			/// <summary>
			/// The puzzle handlers run before the state switch on every frame, so they work in any
			/// state.
			/// </summary>
			public override void Update() {
				drone.SetImmuneToWater();
				ObstaclePuzzle();
				LeverPuzzle();
				ChainPuzzle();
				Ending();
				switch (state) {
					default:
						assistantController.Reset();
						bomberController.Reset();
						droneController.Reset();
						break;
					case Sequence1State.INIT:
						// INIT waits for both followers to reach the puzzle polygon while they
						// trail the agent's last valid position at 32 and 48.
						if (EngineMath.IsPointInPoly(mainAgent.Position, statePuzzles)) mainAgentReachedPuzzles = true;
						if (EngineMath.IsPointInPoly(assistant.Position, statePuzzles)) assistantReachedPuzzles = true;
						if (EngineMath.IsPointInPoly(bomber.Position, statePuzzles)) bomberReachedPuzzles = true;
						if (EngineMath.IsPointInPoly(mainAgent.Position, mainAgentReachable))
							lastValidPosition = mainAgent.Position;
						assistantController.Follow(32f, lastValidPosition);
						bomberController.Follow(48f, lastValidPosition);
						// Until the agent has reached the puzzles, the drone trails it toward the
						// offset (48, -64); after that it waits at droneSafety.
						if (!mainAgentReachedPuzzles)
							droneController.FollowFloat(32f, game.Level.Pathfinder.FindFlyableTarget(lastValidPosition,
								lastValidPosition + new Vector2(48f, -64f)), 0f);
						else droneController.FollowFloat(32f, droneSafety, 8f);
						// The agent's own flag is not part of the condition; it only changes the
						// drone's target.
						TestForProgress(assistantReachedPuzzles && bomberReachedPuzzles, Sequence1State.PUZZLES);
						break;
					case Sequence1State.PUZZLES:
						// The flag Follow returns counts as arrival at the safety spot; both
						// followers must arrive and turn left before PUZZLES_WAIT.
						bool assistantMovesWithMainAgent = assistantController.Follow(16f, assistantSafety);
						bool bomberMovesWithMainAgent = bomberController.Follow(16f, bomberSafety);
						droneController.FollowFloat(32f, droneSafety, 8f);
						bool assistantWaiting = false;
						bool bomberWaiting = false;
						if (assistantMovesWithMainAgent) {
							assistant.TurnTo(-1);
							assistantWaiting = true;
						}
						if (bomberMovesWithMainAgent) {
							bomber.TurnTo(-1);
							bomberWaiting = true;
						}
						TestForProgress(assistantWaiting && bomberWaiting, Sequence1State.PUZZLES_WAIT);
						break;
					// The controllers are reset so the followers stand still. Each follower
					// separately has a 50 % chance of an EXAMINE animation every 0.5 to 3 seconds.
					case Sequence1State.PUZZLES_WAIT:
						assistantController.Reset();
						bomberController.Reset();
						droneController.FollowFloat(32f, droneSafety, 8f);
						if (interactionCooldown.IsFinished) {
							if (game.Random.NextFloat() > 0.5f) assistant.PlayInteraction(InteractionAnimationType.EXAMINE, assistant.direction);
							interactionCooldown.Set(game.Random.NextFloatRange(0.5f, 3f));
						}
						if (interactionCooldown2.IsFinished) {
							if (game.Random.NextFloat() > 0.5f) bomber.PlayInteraction(InteractionAnimationType.EXAMINE, bomber.direction);
							interactionCooldown2.Set(game.Random.NextFloatRange(0.5f, 3f));
						}
						// Placing the lever clears leverIsBroken and opens the BRIDGE_UNLOCKED
						// state.
						TestForProgress(!leverIsBroken, Sequence1State.BRIDGE_UNLOCKED);
						break;
					case Sequence1State.BRIDGE_UNLOCKED:
						assistantMovesWithMainAgent = assistantController.Follow(16f, assistantSafety);
						bomberMovesWithMainAgent = bomberController.Follow(16f, bomberSafety);
						droneController.FollowFloat(32f, droneSafety, 8f);
						if (assistantMovesWithMainAgent) assistant.TurnTo(-1);
						if (bomberMovesWithMainAgent) bomber.TurnTo(-1);
						// Needs both followers at their spots and the chain interaction on.
						TestForProgress(assistantMovesWithMainAgent && bomberMovesWithMainAgent 
							&& interactionChain.CircuitNode.IsOn, Sequence1State.ENDING_UNLOCKED);
						break;
					// Both followers must reach the second set of safety markers before ENDING.
					case Sequence1State.ENDING_UNLOCKED:
						assistantWaiting = assistantController.Follow(16f, assistantSafety2, false);
						bomberWaiting = bomberController.Follow(16f, bomberSafety2, false);
						droneController.FollowFloat(32f, droneSafety2, 8f);
						TestForProgress(assistantWaiting && bomberWaiting, Sequence1State.ENDING);
						break;
					case Sequence1State.ENDING:
						// In this state an idle animation plays only while the follower's Follow
						// flag is set.
						assistantMovesWithMainAgent = assistantController.Follow(16f, assistantSafety3);
						bomberMovesWithMainAgent = bomberController.Follow(16f, bomberSafety3);
						bool droneMovesWithMainAgent = droneController.FollowFloat(32f, droneSafety3, 8f);
						if (interactionCooldown.IsFinished && assistantMovesWithMainAgent) {
							if (game.Random.NextFloat() > 0.5f) assistant.PlayInteraction(InteractionAnimationType.EXAMINE, assistant.direction);
							interactionCooldown.Set(game.Random.NextFloatRange(0.5f, 3f));
						}
						if (interactionCooldown2.IsFinished && bomberMovesWithMainAgent) {
							if (game.Random.NextFloat() > 0.5f) bomber.PlayInteraction(InteractionAnimationType.EXAMINE, bomber.direction);
							interactionCooldown2.Set(game.Random.NextFloatRange(0.5f, 3f));
						}
						// The drone reaching droneSafety3 starts the photo phase with a 10 second
						// timer.
						TestForProgress(droneMovesWithMainAgent, Sequence1State.ENDING_EXAMINE, 10f);
						break;
					case Sequence1State.ENDING_EXAMINE:
						if (interactionCooldown.IsFinished) {
							if (game.Random.NextFloat() > 0.5f) assistant.PlayInteraction(InteractionAnimationType.EXAMINE, assistant.direction);
							interactionCooldown.Set(game.Random.NextFloatRange(0.5f, 3f));
						}
						if (interactionCooldown2.IsFinished) {
							if (game.Random.NextFloat() > 0.5f) bomber.PlayInteraction(InteractionAnimationType.EXAMINE, bomber.direction);
							interactionCooldown2.Set(game.Random.NextFloatRange(0.5f, 3f));
						}
						// Same photo timing as Sequence0: spots 0 to 2 from 1 second in, and shots
						// at 2, 4 and 6 seconds aimed at the cocoon interaction.
						if (timer.ProgressSeconds > 1f && dronePhotos < 3) droneController.FollowFloat(32f, photoSpots[dronePhotos], 0f);
						else droneController.FollowFloat(32f, droneSafety3, 8f);
						if (timer.ProgressSeconds > (2f + 2 * dronePhotos) && dronePhotos < 3) {
							droneController.DoUtility();
							dronePhotos++;
							droneController.Aim(drone._Followable_ChamberPosition, interactionCocoon.Position);
						}
						break;
				}
			}
			/// <summary>
			/// Same helper as in Sequence0, typed to this state enum.
			/// </summary>
			private bool TestForProgress(bool condition, Sequence1State nextState, float timer = 0f) {
				if (condition) {
					state = nextState;
					this.timer.Set(timer);
					return true;
				}
				return false;
			}
			/// <summary>
			/// Removes the obstacle once, as in Sequence0, without touching the door interaction.
			/// </summary>
			private void ObstaclePuzzle() {
				if (interactionObstacle.CircuitNode.IsOn && !obstacle.IsTornOff) {
					Body obstacle_body = obstacle.GetBody();
					obstacle.Unattach(new Vector2(1f, 0), obstacle_body, 3f, 1.2f);
					for (int i = 0; i < 4; ++i) {
						game.AllParticles.Smoke.Explode(obstacle_body.center.Position,
							10, 0.4f, new Vector2(0.1f + 0.125f * i, 0f), new Color(0.2f, 0.2f, 0.2f), 3f, 1f);
						game.AllParticles.Smoke.Explode(obstacle_body.center.Position,
							10, 0.4f, new Vector2(-0.1f - 0.125f * i, 0f), new Color(0.2f, 0.2f, 0.2f), 3f, 1f);
					}
				}
			}
			/// <summary>
			/// Runs every frame while the chain interaction is on. It disables the door
			/// interaction, sets recognizeUltimateImpersonation, and slides each chain's pinned
			/// ends along its start-to-end direction.
			/// </summary>
			private void ChainPuzzle() {
				if (interactionChain.CircuitNode.IsOn) {
					interactionDoor.EnabledState.SetState(0f);
					game.MusicState.recognizeUltimateImpersonation = true;
					// Distance each chain slides per frame, for chains 1, 2 and 3.
					float step1 = 2f;
					float step2 = 1f;
					float step3 = 2f;
					float target1Distance = Vector2.Distance(chain1Start, chain1End);
					Vector2 direction1 = Vector2.Normalize(chain1End - chain1Start);
					// Chain 1 stops once its B end is as far from chain1Start as chain1End is: a
					// 100 unit track at 2 per frame takes about 50 frames.
					if (Vector2.Distance(chain1Start, chain1.B.Position) < target1Distance) {
						chain1CurrentPositionA += direction1 * step1;
						chain1CurrentPositionB += direction1 * step1;
					}
					chain1.FixA(chain1CurrentPositionA);
					chain1.FixB(chain1CurrentPositionB);
					// Chain 1's A end is released right after being pinned, so only B stays fixed.
					chain1.LooseA();
					float target2Distance = Vector2.Distance(chain2Start, chain2End);
					Vector2 direction2 = Vector2.Normalize(chain2End - chain2Start);
					// Chains 2 and 3 measure how far they have moved from their A end instead.
					if (Vector2.Distance(chain2Start, chain2.A.Position) < target2Distance) {
						chain2CurrentPositionA += direction2 * step2;
						chain2CurrentPositionB += direction2 * step2;
					}
					chain2.FixA(chain2CurrentPositionA);
					chain2.FixB(chain2CurrentPositionB);
					float target3Distance = Vector2.Distance(chain3Start, chain3End);
					Vector2 direction3 = Vector2.Normalize(chain3End - chain3Start);
					if (Vector2.Distance(chain3Start, chain3.A.Position) < target3Distance) {
						chain3CurrentPositionA += direction3 * step3;
						chain3CurrentPositionB += direction3 * step3;
					}
					chain3.FixA(chain3CurrentPositionA);
					chain3.FixB(chain3CurrentPositionB);
				}
			}
			/// <summary>
			/// Picking up the lever swaps the base interaction for the place interaction. Placing
			/// it adds the lever to the camera's current chamber and enables it only once, because
			/// leverIsBroken is then cleared.
			/// </summary>
			private void LeverPuzzle() {
				if (interactionPickUpLever.CircuitNode.IsOn) {
					interactionPlaceLever.EnabledState.SetState(1f);
					interactionLeverBase.EnabledState.SetState(0f);
				}
				if (interactionPlaceLever.CircuitNode.IsOn && leverIsBroken) {
					game.Camera.CurrentChamber.AddObject(lever, ObjectSystemAssignMode.SORT_IMMEDIATELY);
					leverIsBroken = false;
					lever.EnabledState.SetState(1f);
				}
			}
			/// <summary>
			/// Using the cocoon ends the sequence, whatever the current state.
			/// </summary>
			private void Ending() {
				if (interactionCocoon.CircuitNode.IsOn) {
					seq.Finish();
					game.Level.Beat("overworld");
					game.Engine.CellsEffect.FadeTo(1f, 1f);
				}
			}
			public override void Draw(BatchManager batches) {
			}
			private void DrawDebug(BatchManager batches) {
				pathfinder.DrawDebug(batches);
				bomberController.DrawDebug(batches);
				assistantController.DrawDebug(batches);
				droneController.DrawDebug(batches);
			}
		}
		/// <summary>
		/// Third hand-written sequence. The agent gets out of a building where three sentry drones
		/// hang on chains tied to counterweights: the agent picks up a key and a taser, and brings
		/// the chains down to open jammed doors. Outside, the scout drone photographs the agent
		/// until the agent dies and the level ends. Update polls every puzzle, keeps the door
		/// chains pinned to their doors, switches drone bodies by the camera's chamber, runs the
		/// state switch, and then sets each sentry on or off.
		/// </summary>
		[LuaExclude] public class Sequence2 : Sequence, ISaveable {
			/// <summary>
			/// Besides the state, the save keeps the one-off flags, the spawned locked door and its
			/// chamber, and the three counterweight positions, so chains resume where they were.
			/// </summary>
			public class Data : SequenceData<Sequence2> {
				[BindData(PRE_INIT, "", false, ANY, 105)] public Sequence2State state;
				[BindData(PRE_INIT, "", false, ANY, 106)] public bool isDoorPropEnabled;
				[BindData(PRE_INIT, "", false, ANY, 107)] public bool isLockedDoorSpawned;
				[BindData(PRE_INIT, "", false, ANY, 108)] public bool isWeaponDestroyed;
				[BindData(PRE_INIT, "", false, ANY, 109)] public bool jammedDoor1SweepFired;
				[BindData(PRE_INIT, "", false, ANY, 110)] public bool jammedDoor2SweepFired;
				[BindData(PRE_INIT, "", false, ANY, 112)] public Ref lockedDoor;
				[BindData(PRE_INIT, "", false, ANY, 113)] public Ref lockedDoorChamber;
				[BindData(PRE_INIT, "", false, ANY, 115)] public Vector2 chain1CurrentPosition;
				[BindData(PRE_INIT, "", false, ANY, 116)] public Vector2 chain2CurrentPosition;
				[BindData(PRE_INIT, "", false, ANY, 117)] public Vector2 chain3CurrentPosition;
			}
			private ScoutDrone drone;
			private SequenceActorController droneController;
			private Pathfinder pathfinder;
			private int dronePhotos = 0;
			private Vector2 droneSafety;
			private Human mainAgent;
			private Taser weapon;
			private GenericInteraction interactionDoor, interactionDoorUnlock,
				interactionPickUpWeapon, interactionPickUpKey;
			private GenericInteraction[] doorProp;

			private Sequence2State state;
			private Vector2[] mainAgentOutside;
			private Vector2[] activateDrone;
			public enum Sequence2State {
				INIT,
				OUTSIDE_1,
				OUTSIDE_2,
				ENDING,
			}

			private FloodGate door1;
			private Door door1b, door1c;
			private Vector2 doorMarker;
			private bool isDoorPropEnabled;
			private GateBodies doorPropBodies;
			private PowerSwitch door1Lever;

			private SentryDrone drone1;
			private Vector2 drone1Marker;
			private SentryDrone drone2;
			private Vector2 drone2Marker;
			private SentryDrone drone3;
			private Vector2 drone3Marker;
			private Door jammedDoor1, jammedDoor2;
			private CircuitNode jammedDoorNode1, jammedDoorNode2;
			/// <summary>
			/// Not bound in Data: on a reload they start false, and Drone2Chain and Drone3Chain set
			/// them again once a counterweight is within 4 units of its marker.
			/// </summary>
			private bool isChain2Down, isChain3Down;
			private GenericInteraction drone2Interaction, drone3Interaction;
			private CameraSweep jammedDoor1Sweep;
			private Vector2 jammedDoor1SweepMarker;
			private bool jammedDoor1SweepFired;
			private CameraSweep jammedDoor2Sweep;
			private Vector2 jammedDoor2SweepMarker;
			private bool jammedDoor2SweepFired;

			private DistanceJoint drone1Chain1Joint;
			private VerletObject chain1;
			private Vector2 chain1CurrentPosition;
			private Vector2 chain1Anchor;
			private Vector2 chain1CounterweightMarker;
			/// <summary>
			/// Once a chain is released, each sweep moves that chain's pinned end from where it was
			/// toward the counterweight marker.
			/// </summary>
			private SweepVector2 chain1CounterweightPosition;
			private DistanceJoint drone2Chain2Joint;
			private VerletObject chain2;
			private Vector2 chain2CurrentPosition;
			private Vector2 chain2Anchor;
			private Vector2 chain2CounterweightMarker;
			private SweepVector2 chain2CounterweightPosition;
			private DistanceJoint drone3Chain3Joint;
			private VerletObject chain3;
			private Vector2 chain3CurrentPosition;
			private Vector2 chain3Anchor;
			private Vector2 chain3CounterweightMarker;
			private SweepVector2 chain3CounterweightPosition;

			private Vector2 chain1BAnchor;
			private VerletObject chain1b;
			private Vector2 chain2BAnchor;
			private VerletObject chain2b;
			private Vector2 chain3BAnchor;
			private VerletObject chain3b;

			private Chamber lockedDoorChamber;
			private bool isWeaponDestroyed;
			/// <summary>
			/// Set only on a fresh start and cleared by SpawnBlood after a single burst.
			/// </summary>
			private bool spawnBlood;
			private Vector2 bloodMarker;
			private PlainDoor lockedDoor;
			private bool isLockedDoorSpawned;

			private DerelictSentryDroneController droneController1;
			private DerelictSentryDroneController droneController2;
			private DerelictSentryDroneController droneController3;

			private Obstacle obstacle;
			private GenericInteraction interactionObstacle;

			/// <summary>
			/// Once the level is completed, pans sequenceEnd, which the camera follows, from the
			/// last camera centre to the agent.
			/// </summary>
			private SweepVector2 finalCameraSweep;
			private DummyFollowable sequenceEnd;

			public Sequence2()
			{
			}

			/// <summary>
			/// Controller with no behaviour; UpdateDroneState gives it to a sentry while that
			/// sentry is switched off.
			/// </summary>
			private class DerelictSentryDroneController : Controller
			{
				public DerelictSentryDroneController() {}
				public override void Reset() {}
				public override void Update() {}
				public override void DrawDebug(BatchManager batches) {}
			}
			/// <summary>
			/// Order matters. Markers, sweeps and named objects are looked up first; then the
			/// fresh-start branch creates the drones and chains, which the joints and counterweight
			/// sweeps at the end depend on.
			/// </summary>
			public override void PostLevelLoad() {
				if (!isLoadingFromSave) {
					isDoorPropEnabled = true;
					isLockedDoorSpawned = false;
					// On a fresh start the locked door's chamber is found by id; after that it is
					// restored from the save.
					lockedDoorChamber = game.Level.chambers.Find((c) => c.id == 1721);
					isChain2Down = false;
					isChain3Down = false;
				}
				// The door prop's bodies are rebuilt on every load and activated only while
				// UnlockDoor has not removed the prop.
				doorPropBodies = new GateBodies(game, GetMarker("door_prop_position"), 16, 48, Vector2.Zero, GateBodiesConfig.Default);
				if (isDoorPropEnabled) doorPropBodies.Activate();
				else doorPropBodies.Deactivate();
				game.MusicState.recognizeUltimateImpersonation = false;
				mainAgent = GetObject("special_impersonation") as Human;
				// A new taser is built on every load and skinned with the agent's base
				// spritesheet.
				weapon = new Taser(game);
				weapon.SetBaseSpritesheet(mainAgent.spriteSkin.baseSpritesheet);
				interactionPickUpWeapon = GetObject("interaction_pickup_weapon") as GenericInteraction;
				interactionPickUpKey = GetObject("interaction_pickup_key") as GenericInteraction;
				mainAgentOutside = GetPolygon("main_agent_outside");
				activateDrone = GetPolygon("activate_drone");
				drone2Interaction = GetObject("drone2_interaction") as GenericInteraction;
				drone3Interaction = GetObject("drone3_interaction") as GenericInteraction;
				finalCameraSweep = new SweepVector2(game.Engine, Vector2.Zero, 140);
				sequenceEnd = new DummyFollowable();
				pathfinder = game.Level.Pathfinder;
				drone = GetObject("drone") as ScoutDrone;
				droneController = new SequenceActorController().Initialize(game, pathfinder, Pathfinder.QueryFloaterNodes, 1.25f, 80f, 4096, 1.0f);
				droneController.SetOwner(drone);
				droneController.SetupController1(1.0f, 0f, 80f);
				droneController.SetupController2(2.0f, 0f, 20f);
				drone._HasBrain_Brain.SetController(droneController);
				droneSafety = GetMarker("drone_safety");
				doorMarker = GetMarker("locked_door_marker");
				interactionDoor = GetObject("interaction_door") as GenericInteraction;
				interactionDoorUnlock =
					GetObject("interaction_door_unlock") as GenericInteraction;
				door1 = GetObject("door1") as FloodGate;
				door1b = GetObject("door1b") as Door;
				door1c = GetObject("door1c") as Door;
				door1Lever = GetObject("door1_lever") as PowerSwitch;
				chain1BAnchor = GetMarker("chain1b_anchor");
				chain2BAnchor = GetMarker("chain2b_anchor");
				chain3BAnchor = GetMarker("chain3b_anchor");
				bloodMarker = GetMarker("blood_spawn_marker");
				jammedDoor1 = GetObject("jammed_door1") as Door;
				jammedDoor2 = GetObject("jammed_door2") as Door;
				jammedDoorNode1 = jammedDoor1.CircuitNode;
				jammedDoorNode2 = jammedDoor2.CircuitNode;
				obstacle = GetObject("obstacle") as Obstacle;
				interactionObstacle = GetObject("interaction_obstacle") as GenericInteraction;
				doorProp = new GenericInteraction[] {
					GetObject("door_prop") as GenericInteraction,
					GetObject("door_frame_back_prop") as GenericInteraction,
					GetObject("door_frame_holder_up_prop") as GenericInteraction,
					GetObject("door_frame_holder_down_prop") as GenericInteraction,
					GetObject("door_frame_prop") as GenericInteraction
				};
				drone1Marker = GetMarker("drone1_marker");
				chain1CounterweightMarker = GetMarker("chain1_counterweight");
				chain1Anchor = GetMarker("chain1_anchor");
				drone2Marker = GetMarker("drone2_marker");
				chain2CounterweightMarker = GetMarker("chain2_counterweight");
				chain2Anchor = GetMarker("chain2_anchor");
				drone3Marker = GetMarker("drone3_marker");
				chain3CounterweightMarker = GetMarker("chain3_counterweight");
				chain3Anchor = GetMarker("chain3_anchor");
				jammedDoor1SweepMarker = GetMarker("jammed_door1_sweep");
				jammedDoor1Sweep = new CameraSweep(game.Engine, CameraSweepFlag.DEFAULT);
				// Each sweep targets its marker twice: door 1 uses 3.0 and then 1.0, door 2 uses
				// 3.0 both times.
				jammedDoor1Sweep.Clear().SweepTo(jammedDoor1SweepMarker, 3.0f).SweepTo(jammedDoor1SweepMarker, 1.0f);
				jammedDoor2SweepMarker = GetMarker("jammed_door2_sweep");
				jammedDoor2Sweep = new CameraSweep(game.Engine, CameraSweepFlag.DEFAULT);
				jammedDoor2Sweep.Clear().SweepTo(jammedDoor2SweepMarker, 3.0f).SweepTo(jammedDoor2SweepMarker, 3.0f);
				// Fresh start. Creates the drones and chains, marks the agent as a criminal,
				// switches the sentries off in derelict mode, and sets each drone and its chain
				// into a resting pose.
				if (!isLoadingFromSave) {
					InitializeCustomObjects();
					game.Level.Humans.JustBecomeCriminal(mainAgent);
					drone1.SetDerelict();
					drone1.SetOff();
					drone1.Activate(SentryDroneStartMode.IMMEDIATE);
					drone2.SetDerelict();
					drone2.SetOff();
					drone2.Activate(SentryDroneStartMode.IMMEDIATE);
					drone3.SetDerelict();
					drone3.SetOff();
					drone3.Activate(SentryDroneStartMode.IMMEDIATE);
					// On a fresh start the counterweights begin at the anchors; on a reload the
					// saved positions are used instead.
					chain1CurrentPosition = chain1Anchor;
					chain2CurrentPosition = chain2Anchor;
					chain3CurrentPosition = chain3Anchor;
					StabilizeDrone(drone1, chain1, chain1Anchor);
					StabilizeDrone(drone2, chain2, chain2Anchor);
					StabilizeDrone(drone3, chain3, chain3Anchor);
					jammedDoor1SweepFired = false;
					jammedDoor2SweepFired = false;
					// Platformer physics is turned off for the agent only on a fresh start.
					mainAgent.IsPlatformerPhysics = false;
					spawnBlood = true;
				} else {
					drone1 = GetObject("drone1") as SentryDrone;
					chain1 = GetObject("chain1") as VerletObject;
					drone2 = GetObject("drone2") as SentryDrone;
					chain2 = GetObject("chain2") as VerletObject;
					drone3 = GetObject("drone3") as SentryDrone;
					chain3 = GetObject("chain3") as VerletObject;
					chain1b = GetObject("chain1b") as VerletObject;
					chain2b = GetObject("chain2b") as VerletObject;
					chain3b = GetObject("chain3b") as VerletObject;
				}
				// Joints, shield settings and idle controllers are not saved and are rebuilt on
				// every load.
				droneController1 = new DerelictSentryDroneController();
				droneController2 = new DerelictSentryDroneController();
				droneController3 = new DerelictSentryDroneController();
				drone1.canActivateShield = false;
				drone2.canActivateShield = false;
				drone3.canActivateShield = false;
				// Each joint ties the chain's first node to its drone's weight body with hardness
				// 0.8; the DroneNChain methods deactivate it when the chain is released.
				drone1Chain1Joint = new DistanceJoint(game.Physics) {a = chain1[0], b = drone1.WeightBody.center, hardness = 0.8f};
				// Each sweep starts at the chain's current position: the anchor on a fresh start,
				// the saved value on a reload.
				chain1CounterweightPosition = new SweepVector2(game.Engine, chain1CurrentPosition, 50);
				drone2Chain2Joint = new DistanceJoint(game.Physics) {a = chain2[0], b = drone2.WeightBody.center, hardness = 0.8f};
				chain2CounterweightPosition = new SweepVector2(game.Engine, chain2CurrentPosition, 50);
				drone3Chain3Joint = new DistanceJoint(game.Physics) {a = chain3[0], b = drone3.WeightBody.center, hardness = 0.8f};
				chain3CounterweightPosition = new SweepVector2(game.Engine, chain3CurrentPosition, 50);
			}

			/// <summary>
			/// Places a drone's two bodies and its chain relative to the drone's start point, with
			/// the chain running straight from just above the drone to the anchor.
			/// </summary>
			private void StabilizeDrone(SentryDrone drone, VerletObject chain, Vector2 anchor) {
				Vector2 offset = new Vector2(0, 56f);
				// The weight body goes 56 units below the start point, shifted back by one
				// separation; the main body sits two separations from it.
				Vector2 droneCorrectStartPoint = drone.StartPoint - SentryDrone.separation + offset;
				drone.WeightBody.TeleportTo(droneCorrectStartPoint);
				drone.Body.TeleportTo(droneCorrectStartPoint + 2f * SentryDrone.separation);
				Vector2 chainAStart = droneCorrectStartPoint - new Vector2(0, 8f) + SentryDrone.separation;
				for (int i = 0, length = chain.Count; i < length; ++i) {
					// Nodes are spread evenly: with 5 nodes the fractions are 0, 0.25, 0.5, 0.75
					// and 1, so node 0 sits at chainAStart and the last node at the anchor.
					float step = i / (float)(length - 1);
					chain[i].TeleportTo(Vector2.Lerp(chainAStart, anchor, step));
				}
			}

			/// <summary>
			/// Fresh start only. Creates three sentry drones with their own AI and item drops, a
			/// hanging chain for each drone, and three stiffer chains that tie the doors to
			/// anchors. Everything goes through AddObject, so a reload can fetch it by name.
			/// </summary>
			private void InitializeCustomObjects() {
				game.Level.Players.Control(new Handle(mainAgent));
				drone1 = AddObject("drone1", new SentryDrone().Initialize(game,
					drone1Marker, new SentryDroneController().Initialize(game), new ItemDrop().Initialize(game))) as SentryDrone;
				game.Level.AddObject(drone1, ObjectSystemAssignMode.SORT_IMMEDIATELY);
				drone2 = AddObject("drone2", new SentryDrone().Initialize(game,
					drone2Marker, new SentryDroneController().Initialize(game), new ItemDrop().Initialize(game))) as SentryDrone;
				game.Level.AddObject(drone2, ObjectSystemAssignMode.SORT_IMMEDIATELY);
				drone3 = AddObject("drone3", new SentryDrone().Initialize(game,
					drone3Marker, new SentryDroneController().Initialize(game), new ItemDrop().Initialize(game))) as SentryDrone;
				game.Level.AddObject(drone3, ObjectSystemAssignMode.SORT_IMMEDIATELY);
				// Drone chains are straight rather than catenary, evenly weighted, slightly moved
				// by wind, and softer (0.5) than the door chains.
				VerletObjectSettings settings = VerletObjectSettings.defaultSettings;
				settings.isCatenary = false;
				settings.isWeightEquallyDistributed = true;
				settings.sprite = "Objects/large_chain";
				settings.segmentLength = 8;
				settings.hardness = 0.5f;
				settings.windMultiplier = 0.05f;
				Vector2 fixedPosition1 = chain1Anchor;
				chain1 = AddObject("chain1",
					new VerletObject().Initialize(game, 
						fixedPosition1, 
						drone1.Position + new Vector2(0, -8f), 
						ref settings)) as VerletObject;
				// Pins the anchor end; node 0, at the drone end, is tied to the drone by the joint
				// built in PostLevelLoad.
				chain1.FixB(fixedPosition1);
				chain1.CollideWith = CollisionMask.SEMI_SOLID;
				game.Level.GetChamber(drone1.Position).AddObject(chain1, 
					ObjectSystemAssignMode.SORT_IMMEDIATELY);
				Vector2 fixedPosition2 = chain2Anchor;
				chain2 = AddObject("chain2",
					new VerletObject().Initialize(game, 
						fixedPosition2, 
						drone2.Position + new Vector2(0, -8f), 
						ref settings)) as VerletObject;
				chain2.FixB(fixedPosition2);
				chain2.CollideWith = CollisionMask.SEMI_SOLID;
				game.Level.GetChamber(drone2.Position).AddObject(chain2, 
					ObjectSystemAssignMode.SORT_IMMEDIATELY);
				Vector2 fixedPosition3 = chain3Anchor;
				chain3 = AddObject("chain3",
					new VerletObject().Initialize(game, 
						fixedPosition3,
						drone3.Position + new Vector2(0, -8f), 
						ref settings)) as VerletObject;
				chain3.FixB(fixedPosition3);
				chain3.CollideWith = CollisionMask.SEMI_SOLID;
				game.Level.GetChamber(drone3.Position).AddObject(chain3,
					ObjectSystemAssignMode.SORT_IMMEDIATELY);
				// settings is reset from the defaults so nothing carries over from the drone
				// chains; the door chains are stiffer (0.7) and ignore wind.
				settings = VerletObjectSettings.defaultSettings;
				settings.isCatenary = false;
				settings.isWeightEquallyDistributed = true;
				settings.sprite = "Objects/large_chain";
				settings.segmentLength = 8;
				settings.hardness = 0.7f;
				settings.windMultiplier = 0f;
				chain1b = AddObject("chain1b", new VerletObject().Initialize(game,
					chain1BAnchor,
					jammedDoor1.Bodies[0].center.Position,
					ref settings)) as VerletObject;
				// The A end is pinned at its anchor, and Update pins the B end to the door body
				// every frame.
				chain1b.FixA(chain1BAnchor);
				chain1b.CollideWith = CollisionMask.SEMI_SOLID;
				game.Level.GetChamber(drone1.Position).AddObject(chain1b,
					ObjectSystemAssignMode.SORT_IMMEDIATELY);
				chain2b = AddObject("chain2b", new VerletObject().Initialize(game,
					chain2BAnchor,
					jammedDoor2.Bodies[0].center.Position,
					ref settings)) as VerletObject;
				chain2b.FixA(chain2BAnchor);
				chain2b.CollideWith = CollisionMask.SEMI_SOLID;
				game.Level.GetChamber(drone2.Position).AddObject(chain2b,
					ObjectSystemAssignMode.SORT_IMMEDIATELY);
				chain3b = AddObject("chain3b", new VerletObject().Initialize(game,
					chain3BAnchor,
					jammedDoor2.Bodies[0].center.Position,
					ref settings)) as VerletObject;
				// Both chain2b and chain3b end on jammed door 2, which matches UnlockJammedDoor2
				// waiting for both drone chains.
				chain3b.FixA(chain3BAnchor);
				chain3b.CollideWith = CollisionMask.SEMI_SOLID;
				game.Level.GetChamber(drone3.Position).AddObject(chain3b,
					ObjectSystemAssignMode.SORT_IMMEDIATELY);
			}
			/// <summary>
			/// Switches a living drone between its AI (on) and the idle derelict controller (off).
			/// It acts only when the drone's current on/off state differs from isActive, and leaves
			/// dead drones alone.
			/// </summary>
			private void UpdateDroneState(SentryDrone drone, DerelictSentryDroneController derelictController, bool isActive) {
				if (isActive && drone.IsOff && !drone._Hurtable_IsDead) {
					drone._HasBrain_Brain.SetAI();
					drone.SetOn();
				}
				if (!isActive && !drone.IsOff && !drone._Hurtable_IsDead) {
					drone._HasBrain_Brain.SetController(derelictController);
					drone.SetOff();
				}
			}
			/// <summary>
			/// Picking up the key swaps the plain door interaction for the unlock interaction.
			/// </summary>
			private void PickUpKey() {
				if (interactionPickUpKey.CircuitNode.IsOn) {
					interactionDoor.EnabledState.SetState(0f);
					interactionDoorUnlock.EnabledState.SetState(1f);
				}
			}
			/// <summary>
			/// Using the unlock interaction removes the door prop's bodies and switches all five
			/// prop parts on. It also spawns a locked PlainDoor in the stored chamber, once only,
			/// guarded by the saved flag.
			/// </summary>
			private void UnlockDoor() {
				if (interactionDoorUnlock.CircuitNode.IsOn) {
					doorPropBodies.Deactivate();
					isDoorPropEnabled = false;
					for (int i = 0; i < 5; ++i) {
						doorProp[i].CircuitNode.SetState(1f);
					}
					if (!isLockedDoorSpawned) {
						lockedDoor = new PlainDoor().Initialize(game, lockedDoorChamber, doorMarker, 1, false);
						lockedDoorChamber.AddObject(lockedDoor, ObjectSystemAssignMode.SORT_IMMEDIATELY);
						isLockedDoorSpawned = true;
					}
				}
			}
			/// <summary>
			/// Puzzles and chain logic run first on every frame, the state switch follows, and the
			/// sentry on/off states are applied last.
			/// </summary>
			public override void Update() {
				drone.SetImmuneToWater();
				SpawnBlood();
				PickUpKey();
				UnlockDoor();
				PickUpWeapon();
				ObstaclePuzzle();
				Drone1Chain();
				Drone2Chain();
				Drone3Chain();
				UnlockJammedDoor2();
				// The door chains' B ends follow the jammed doors' first bodies, so moving a door
				// drags its chain.
				chain1b.FixB(jammedDoor1.Bodies[0].center.Position);
				Vector2 jam2Pos = jammedDoor2.Bodies[0].center.Position;
				chain2b.FixB(jam2Pos);
				chain3b.FixB(jam2Pos);
				// Drone bodies are active only while the camera's chamber contains the drone's
				// spawn marker.
				AABB chamberAABB = game.Camera.CurrentChamber.AABB;
				MaintainDronesActiveState(drone1, drone1Marker, chamberAABB);
				MaintainDronesActiveState(drone2, drone2Marker, chamberAABB);
				MaintainDronesActiveState(drone3, drone3Marker, chamberAABB);
				switch (state) {
					default:
						droneController.Reset();
						break;
					// INIT covers the whole inside part; reaching mainAgentOutside moves on.
					case Sequence2State.INIT:
						droneController.FollowFloat(32f, droneSafety, 8f);
						// The lever chooses which doors are on: with the lever on, door1 is off
						// and door1b and door1c are on; with it off, the reverse.
						if (door1Lever.CircuitNode.IsOn) {
							door1.CircuitNode.SetState(0f);
							door1b.CircuitNode.SetState(1f);
							door1c.CircuitNode.SetState(1f);
						} else {
							door1.CircuitNode.SetState(1f);
							door1b.CircuitNode.SetState(0f);
							door1c.CircuitNode.SetState(0f);
						}
						// Once jammed door 1 is on, its chain is released at the anchor.
						if (jammedDoorNode1.IsOn) {
							chain1b.LooseA();
						}
						// The door 2 camera sweep plays once, when both drone interactions are on;
						// the saved flag keeps it from playing again after a reload.
						if (drone2Interaction.CircuitNode.IsOn && drone3Interaction.CircuitNode.IsOn
						    && !jammedDoor2SweepFired) {
							jammedDoor2SweepFired = true;
							game.Camera.sweep.Sweep(game.Camera, jammedDoor2Sweep);
						}
						// Stepping outside gives the timer 10 seconds and clears the agent's
						// criminal record.
						if (TestForProgress(EngineMath.IsPointInPoly(mainAgent.Position, mainAgentOutside),
							Sequence2State.OUTSIDE_1, 10f)) {
							game.Level.Humans.CleanCriminalRecords(mainAgent);
						}
						break;
					case Sequence2State.OUTSIDE_1:
						TestForProgress(EngineMath.IsPointInPoly(mainAgent.Position, activateDrone),
							Sequence2State.OUTSIDE_2, 10f);
						break;
					// The player is made invulnerable every frame while the scout drone shadows
					// the agent toward the offset (48, -128) and takes photos.
					case Sequence2State.OUTSIDE_2:
						game.Level.Players.Player.SetInvulnerable();
						if (!drone._Hurtable_IsDead) {
							droneController.FollowFloat(32f, 
								game.Level.Pathfinder.FindFlyableTarget(
									mainAgent.Position,
									mainAgent.Position + new Vector2(48f, -128f)), 0f);
							// The threshold is 2.5 plus the photos taken so far, capped at 5
							// photos, so photos fire at 2.5, 3.5, 4.5, 5.5 and 6.5 seconds.
							if (timer.ProgressSeconds > (2.5f + dronePhotos) && dronePhotos < 5) {
								droneController.DoUtility();
								dronePhotos++;
								droneController.Aim(drone._Followable_ChamberPosition, mainAgent.Position);
							}
						} else {
							droneController.FollowFloat(32f, droneSafety, 0f);
						}
						// After the fifth photo, or once the scout drone is dead, the drone is set
						// offensive and the agent becomes a criminal again; this repeats on every
						// frame of OUTSIDE_2.
						if (dronePhotos == 5 || drone._Hurtable_IsDead) {
							droneController.offensiveAction = true;
							game.Level.Humans.JustBecomeCriminal(mainAgent);
						}
						// Only the agent's death leads to ENDING.
						TestForProgress(mainAgent._Hurtable_IsDead, Sequence2State.ENDING);
						break;
					case Sequence2State.ENDING:
						Ending();
						break;
				}
				// Drone 1 follows the door1 lever; drones 2 and 3 are kept off.
				UpdateDroneState(drone1, droneController1, door1Lever.CircuitNode.IsOn);
				UpdateDroneState(drone2, droneController2, false);
				UpdateDroneState(drone3, droneController3, false);
			}
			/// <summary>
			/// When a drone's marker lies in the camera's current chamber, activates the drone's
			/// inactive bodies and updates the music's enemy tracking. Otherwise it removes the
			/// references of bodies that are still active.
			/// </summary>
			private void MaintainDronesActiveState(SentryDrone drone, Vector2 droneMarker, AABB chamberAABB)
			{
				if (chamberAABB.Contains(droneMarker)) {
					if (!drone.Body.IsActive) {
						drone.Body.IsDynamic = true;
						drone.WeightBody.IsDynamic = true;
						drone.Body.Activate();
						drone.WeightBody.Activate();
						game.MusicState?.UpdateEnemies();
					}
				} else {
					if (drone.Body.IsActive) {
						drone.Body.RemoveReferences();
						drone.WeightBody.RemoveReferences();
					}
				}
			}
			/// <summary>
			/// While drone 1 is alive its joint holds the chain. Once the drone is dead the joint
			/// is dropped and the counterweight end slides to its marker; a camera sweep plays once
			/// within 100 units of it, and within 4 units jammed door 1 is switched on.
			/// </summary>
			private void Drone1Chain() {
				if (drone1._Hurtable_IsDead) {
					// Deactivating the joint and setting the sweep target happen only while the
					// joint's DynamicIndex is not -1.
					if (drone1Chain1Joint.DynamicIndex != -1) {
						drone1Chain1Joint.Deactivate();
						chain1CounterweightPosition.target = chain1CounterweightMarker;
					}
					if ((chain1CurrentPosition - chain1CounterweightMarker).Length() < 100
						&& !jammedDoor1SweepFired) {
						jammedDoor1SweepFired = true;
						game.Camera.sweep.Sweep(game.Camera, jammedDoor1Sweep);
					}
					// Advances the linear sweep by one update and pins the chain's B end at the
					// new point.
					chain1CounterweightPosition.ProcessLinearInUpdate();
					chain1CurrentPosition = chain1CounterweightPosition.current;
					chain1.FixB(chain1CurrentPosition);
					if ((chain1CurrentPosition - chain1CounterweightMarker).Length() < 4
						&& !jammedDoorNode1.IsOn) {
						jammedDoorNode1.SetState(1f);
					}
				} else {
					if (drone1Chain1Joint.DynamicIndex != -1) {
						drone1Chain1Joint.Activate();
					}
				}
			}
			/// <summary>
			/// Like Drone1Chain, but also released by its interaction; arrival only sets
			/// isChain2Down, which UnlockJammedDoor2 reads.
			/// </summary>
			private void Drone2Chain() {
				if (drone2._Hurtable_IsDead || drone2Interaction.CircuitNode.IsOn) {
					if (drone2Chain2Joint.DynamicIndex != -1) {
						drone2Chain2Joint.Deactivate();
						chain2CounterweightPosition.target = chain2CounterweightMarker;
					}
					chain2CounterweightPosition.ProcessLinearInUpdate();
					chain2CurrentPosition = chain2CounterweightPosition.current;
					chain2.FixB(chain2CurrentPosition);
					if ((chain2CurrentPosition - chain2CounterweightMarker).Length() < 4
					    && !isChain2Down) {
						isChain2Down = true;
					}
				} else {
					if (drone2Chain2Joint.DynamicIndex != -1) {
						drone2Chain2Joint.Activate();
					}
				}
			}
			/// <summary>
			/// The same steps as Drone2Chain, applied to the third drone.
			/// </summary>
			private void Drone3Chain() {
				if (drone3._Hurtable_IsDead || drone3Interaction.CircuitNode.IsOn) {
					if (drone3Chain3Joint.DynamicIndex != -1) {
						drone3Chain3Joint.Deactivate();
						chain3CounterweightPosition.target = chain3CounterweightMarker;
					}
					chain3CounterweightPosition.ProcessLinearInUpdate();
					chain3CurrentPosition = chain3CounterweightPosition.current;
					chain3.FixB(chain3CurrentPosition);
					if ((chain3CurrentPosition - chain3CounterweightMarker).Length() < 4
					    && !isChain3Down) {
						isChain3Down = true;
					}
				} else {
					if (drone3Chain3Joint.DynamicIndex != -1) {
						drone3Chain3Joint.Activate();
					}
				}
			}
			/// <summary>
			/// Once both chains are down, switches door 2 on and releases both door chains at their
			/// anchors.
			/// </summary>
			private void UnlockJammedDoor2() {
				if (!jammedDoorNode2.IsOn && isChain2Down && isChain3Down) {
					jammedDoorNode2.SetState(1f);
					chain2b.LooseA();
					chain3b.LooseA();
				}
			}
			private void ObstaclePuzzle() {
				if (interactionObstacle.CircuitNode.IsOn && !obstacle.IsTornOff) {
					Body obstacle_body = obstacle.GetBody();
					// Pushed along -X here, the opposite way to the obstacles in Sequence0 and
					// Sequence1.
					obstacle.Unattach(new Vector2(-1f, 0), obstacle_body, 3f, 1.2f);
					for (int i = 0; i < 4; ++i) {
						game.AllParticles.Smoke.Explode(obstacle_body.center.Position,
							10, 0.4f, new Vector2(0.1f + 0.125f * i, 0f), new Color(0.2f, 0.2f, 0.2f), 3f, 1f);
						game.AllParticles.Smoke.Explode(obstacle_body.center.Position,
							10, 0.4f, new Vector2(-0.1f - 0.125f * i, 0f), new Color(0.2f, 0.2f, 0.2f), 3f, 1f);
					}
				}
			}
			/// <summary>
			/// One burst of 400 blood particles within 128 units of the marker.
			/// </summary>
			private void SpawnBlood() {
				if (spawnBlood) {
					for (int i = 0; i < 400; ++i) {
						game.AllParticles.Blood.AddParticle(bloodMarker + game.Random.InsideUnitCircle() * 128f, Vector2.Zero);
					}
					spawnBlood = false;
				}
			}
			/// <summary>
			/// Gives the player the taser when the pickup is used while the agent is idle. When the
			/// held weapon reports noAmmo, the agent is knocked down opposite its aim at 0.8 of the
			/// unit direction and loses the weapon, and isWeaponDestroyed stops any further
			/// pickups.
			/// </summary>
			private void PickUpWeapon() {
				if (isWeaponDestroyed) return;
				if (interactionPickUpWeapon.CircuitNode.IsOn && !mainAgent.IsUsingWeapon && !mainAgent.IsPlayingAnimation) {
					mainAgent.Weapon = weapon;
				}
				if (mainAgent.Weapon != null && mainAgent.Weapon.noAmmo) {
					Vector2 impulse = mainAgent._HasBrain_Brain.GetZeroedAim(mainAgent.EyesPosition).SafeNormalize();
					mainAgent._Character_FallDown(HurtType.MELEE, -impulse * 0.8f);
					mainAgent.Weapon = null;
					isWeaponDestroyed = true;
				}
			}
			/// <summary>
			/// Runs during ENDING while the level is not completed. It finishes the sequence, hands
			/// the camera to sequenceEnd at the current camera centre with the agent as the sweep
			/// target, beats the level and starts the cells fade.
			/// </summary>
			private void Ending() {
				if (!game.Level.IsCompleted) {
					seq.Finish();
					sequenceEnd.position = game.Camera.CenterPosition;
					finalCameraSweep.current = sequenceEnd.position;
					finalCameraSweep.target = mainAgent.Position;
					game.Camera.Followed = sequenceEnd;
					game.Level.Beat("overworld");
					game.Engine.CellsEffect.FadeTo(1f, 1f);
				}
			}
			private bool TestForProgress(bool condition, Sequence2State nextState, float timer = 0f) {
				if (condition) {
					state = nextState;
					this.timer.Set(timer);
					return true;
				}
				return false;
			}
			/// <summary>
			/// After completion the sweep advances on each draw, and the camera's followed point
			/// moves with it.
			/// </summary>
			public override void Draw(BatchManager batches) {
				if (game.Level.IsCompleted) {
					finalCameraSweep.ProcessLinear();
					sequenceEnd.position = finalCameraSweep.current;
				}
			}
			private void DrawDebug(BatchManager batches) {
			}
		}
		/// <summary>
		/// Ending credits. The elevator is switched on for a stroll, and stepping into playerFinal
		/// starts a camera sweep and a page-by-page credits roll. Page callbacks start the day
		/// change, the birds and the shooting star. A page moves on when the current one reports
		/// IsDone, and the last page beats the level.
		/// </summary>
		[LuaExclude] public class Credits : Sequence, ISaveable {
			public class Data : SequenceData<Credits> {
				[BindData(PRE_INIT, "", false, ANY, 137)] public CreditsState state;
			}
			public enum CreditsState {
				INIT,
				STROLL,
				CREDITS,
			}
			/// <summary>
			/// Frame counter shared by all pages; it advances only while credits are displayed.
			/// </summary>
			private int creditsFrames;
			/// <summary>
			/// Day-to-night blend read in Draw; it stays at 0 until the first page ends and sets
			/// its target to 1.
			/// </summary>
			private SweepFloat dayCycle;
			private Vector2[] playerFinal;
			private Vector2 finalCameraPosition;
			private Human mainAgent;
			private CameraSweep finalSweep;
			private Lamp sun1, sun2, sun3;
			private Elevator elevator;
			private CreditsBirds birds;
			private CreditsShootingStar shootingStar;
			private bool areCreditsDisplayed = false;
			private CreditsState state = CreditsState.INIT;
			private CreditsPage[] creditsPages;
			private DummyFollowable creditsQuit;
			/// <summary>
			/// -1 means no page has started yet; an index past the last page ends the roll.
			/// </summary>
			private int currentPage = -1;

			/// <summary>
			/// Set before Initialize reads displayCells, so the credits skip the cells effect and
			/// the one-off checkpoint.
			/// </summary>
			public Credits() {
				displayCells = false;
				saveCheckpoint = false;
			}
			public override void PostLevelLoad() {
				creditsQuit = new DummyFollowable();
				birds = new CreditsBirds(game, GetPolygon("birds"), 
					GetMarker("convergence"), Color.Black);
				shootingStar = new CreditsShootingStar(game, 
					GetMarker("shooting_star_a"), GetMarker("shooting_star_b"));
				mainAgent = GetObject("special_impersonation") as Human;
				playerFinal = GetPolygon("player_final");
				finalCameraPosition = GetMarker("final_camera_position");
				sun1 = GetObject("sun_1") as Lamp;
				sun2 = GetObject("sun_2") as Lamp;
				sun3 = GetObject("sun_3") as Lamp;
				elevator = GetObject("elevator") as Elevator;
				dayCycle = new SweepFloat(game.Engine, 0f, 0.01f);
				finalSweep = new CameraSweep(game.Engine, CameraSweepFlag.DEFAULT);
				finalSweep.SweepTo(finalCameraPosition, 16f);
				finalSweep.SweepTo(finalCameraPosition, 300000f);
				SpriteFont font = game.Engine.Content.Load<SpriteFont>("Fonts/DefaultFont");
				SpriteFont locFont = game.Engine.Localization.DefaultFont;
				// Pages play in array order. Their onPeak and onEnd callbacks drive music
				// progress, the day cycle, the birds, the shooting star and, on the last page, the
				// end of the level.
				creditsPages = new [] {
					new CreditsPage {
						// Empty opening page; when it ends, the day cycle starts moving to 1 and
						// music progress goes to 2.
						duration = 300,
						onEnd = () => {
							dayCycle.target = 1f;
							game.MusicState.SetSystemProgress(2);
						}
					},
					new CreditsPage {
						duration = 300,
						onPeak = () => {
							game.MusicState.SetSystemProgress(3);
						},
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								sprite = game.Engine.Sprites["Sequences/credits_title"].Sprite
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_directed_by"),
								names = new string[] {"Alex Morrow"},
							},
						},
						onEnd = () => { birds.Start(); },
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_programming"),
								names = new string[] {"Alex Morrow"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_game_design"),
								names = new string[] {"Alex Morrow", "Jordan Pike"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_level_design"),
								names = new string[] {"Jordan Pike"},
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_game_art"),
								names = new string[] {"Alex Morrow"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_key_art"),
								names = new string[] {"Sam Ortega"},
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_environmental_art"),
								names = new string[] {"Alex Morrow"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_additional_environmental_art"),
								names = new string[] {"Jordan Pike"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_xmas"),
								names = new string[] {"Robin Vale"},
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_music_direction"),
								names = new string[] {"Casey Lund"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_music"),
								names = new string[] {"Casey Lund", "Taylor Brandt"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_sound_design"),
								names = new string[] {"Taylor Brandt"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_additional_sound_design"),
								names = new string[] {"Morgan Hale"},
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_music_preparation"),
								names = new string[] {"Example Sound Group"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_mixed_by"),
								names = new string[] {"Riley Quinn"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_music_performed_by"),
								names = CreditsNames.musicPerformedBy,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_voice_actors"),
								suffix = "1/2",
								names = CreditsNames.voiceActors1,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_voice_actors"),
								suffix = "2/2",
								names = CreditsNames.voiceActors2,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_dog_voice_actors"),
								names = CreditsNames.dogActors,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_legal"),
								names = new string[] {"Drew Calder"},
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_producers"),
								names = new string[] {"Jamie Fenn", "Avery Stone", "Quinn Marlow"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_lead_marketing"),
								names = new string[] {"Elliot Crane"},
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_business_meetings"),
								names = new string[] {"Blake Harlan"},
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_lead_idea_guy"),
								names = new string[] {"Elliot Crane"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_idea_guys"),
								names = new string[] {"Avery Stone", "Blake Harlan"},
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_quality_assurance"),
								names = CreditsNames.qaNames,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Publishing"),
								suffix = "1/3",
								names = CreditsNames.torvovikNames1,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Publishing"),
								suffix = "2/3",
								names = CreditsNames.torvovikNames2,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Publishing"),
								suffix = "3/3",
								names = CreditsNames.torvovikNames3,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Press Office"),
								names = CreditsNames.cosmocoverNames,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Media Relations"),
								names = CreditsNames.tinsleyPRNames,
							},
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Outreach"),
								names = CreditsNames.indigoPearlNames,
							},
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Community"),
								names = CreditsNames.gamenutsNames,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Publicity"),
								names = CreditsNames.powerUpPRNames,
							},
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Bridge Studio"),
								names = CreditsNames.kakehashiNames,
							},
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Translations"),
								names = CreditsNames.locNLoadNames,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.CreateLiteral("Example Merchandise"),
								names = CreditsNames._22ndCTNames,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_special_thanks"),
								suffix = "1/2",
								names = CreditsNames.specialThanks1,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_special_thanks"),
								suffix = "2/2",
								names = CreditsNames.specialThanks2,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_very_special_thanks"),
								names = CreditsNames.verySpecialThanks,
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_made_with_fmod"),
							},
							new CreditsElement {
								separation = 0,
								line = LocToken.Create("credits_made_with_monogame"),
							},
						},
					},
					new CreditsPage {
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_copyright"),
								names = new string[] {"Example Studio LLC"},
							},
							new CreditsElement {
								line = LocToken.Create("credits_publisher"),
								names = new string[] {"Example Publishing Inc."},
							},
						},
					},
					new CreditsPage {
						font = locFont,
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_no_humans_harmed"),
							},
						},
					},
					new CreditsPage {
						font = locFont,
						duration = 300,
						creditsElements = new CreditsElement[] {
							new CreditsElement {
								line = LocToken.Create("credits_thanks_for_playing"),
							},
						},
						onEnd = () => { shootingStar.Start(); },
					},
					new CreditsPage {
						duration = 60,
						onEnd = () => { game.Level.Beat("", 0u, true); },
					},
				};
				// Music progress starts at 1; the first two pages raise it to 2 and then 3.
				game.MusicState.SetSystemProgress(1);
				for (int i = 0; i < creditsPages.Length; i++) {
					CreditsPage creditsPage = creditsPages[i];
					// Pages without a font of their own get the default font before layout is
					// computed.
					if (creditsPage.font == null) creditsPage.font = font;
					creditsPage.ComputeTimingAndPositioning();
				}
				// Fresh start only: turns on the showCredits setting and gives the player control
				// of the agent.
				if (!isLoadingFromSave) {
					game.Engine.Settings.showCredits.Value = true;
					game.Engine.Settings.Apply();
					InitializeCustomObjects();
				}
			}
			private void InitializeCustomObjects() {
				game.Level.Players.Control(new Handle(mainAgent));
				areCreditsDisplayed = false;
			}
			public override void Update() {
				switch (state) {
					// Lasts one frame: enables the HUD, switches on the elevator, unlocks the
					// achievement and moves to STROLL. The state is saved, so a reload after INIT
					// does not repeat this.
					case CreditsState.INIT:
						game.Level.isHUDLocallyEnabled = true;
						elevator.CircuitNode.SetState(1f);
						game.Engine.platform.Achievements.UnlockAchievement(PlatformAPI.PlatformAchievement.BREAK_FREE);
						state = CreditsState.STROLL;
						break;
					case CreditsState.STROLL:
						game.Level.isHUDLocallyEnabled = true;
						// Starts the roll and the final camera sweep when the agent's eyes enter
						// playerFinal.
						if (TestForProgress(EngineMath.IsPointInPoly(mainAgent.EyesPosition, Vector2.Zero, playerFinal),
							CreditsState.CREDITS, 0.25f)) {
							areCreditsDisplayed = true;
							game.Camera.sweep.Sweep(game.Camera, finalSweep);
						}
						break;
					case CreditsState.CREDITS:
						game.isCredits = true;
						game.Level.isHUDLocallyEnabled = false;
						// Exiting skips the rest: the level is beaten, the camera is parked on
						// creditsQuit at its current centre, sweeps are cleared and the page roll
						// stops.
						if (game.Engine.UIManager.layout.uiExit.IsTriggered) {
							game.Level.Beat("", 0u, true);
							Camera camera = game.Camera;
							creditsQuit.position = camera.CenterPosition;
							game.Camera.Followed = creditsQuit;
							camera.sweep.Clear();
							camera.sweep.Sweep();
							areCreditsDisplayed = false;
						}
						break;
				}
				if (areCreditsDisplayed) {
					bool started = false;
					// Moves to the next page when none has started yet or the current one is done;
					// started makes the new page Start at the current frame count.
					if (currentPage < 0 || creditsPages[currentPage].IsDone) {
						started = true;
						currentPage += 1;
						
					}
					if (currentPage < creditsPages.Length) {
						CreditsPage creditsPage = creditsPages[currentPage];
						if (started) creditsPage.Start(creditsFrames);
						creditsPage.Update(creditsFrames);
						creditsFrames += 1;
					} else {
						// All pages have been shown; the roll stops, so DrawUI draws nothing more.
						areCreditsDisplayed = false;
					}
				}
				// The birds and the shooting star update every frame; page callbacks start them.
				birds.Update();
				shootingStar.Update();
			}
			private bool TestForProgress(bool condition, CreditsState nextState, float timer = 0f) {
				if (condition) {
					state = nextState;
					this.timer.Set(timer);
					return true;
				}
				return false;
			}
			/// <summary>
			/// As dayCycle rises from 0 to 1, the parallax blends, the three suns dim to 1 minus
			/// that value, and the ambient colour darkens.
			/// </summary>
			public override void Draw(BatchManager batches) {
				float active = dayCycle.current;
				game.Camera.CurrentChamber?.SetParallaxTransition(active);
				sun1.CircuitNode.SetState(1f - active);
				sun2.CircuitNode.SetState(1f - active);
				sun3.CircuitNode.SetState(1f - active);
				game.Camera.CurrentChamber?.AddAmbientColor(Color.White, -active);
				// The day cycle is advanced in Draw, so its pace follows draws rather than
				// updates.
				dayCycle.ProcessLinear();
				birds.Draw(batches);
				shootingStar.Draw(batches);
			}

			/// <summary>
			/// Draws only the page that is currently rolling.
			/// </summary>
			public override void DrawUI(BatchManager batches) {
				if (areCreditsDisplayed && currentPage >= 0 && 
				    currentPage < creditsPages.Length) {
					creditsPages[currentPage].Draw(game, batches);
				}
			}
		}
		[LuaExclude] public class WinterHeli : Sequence, ISaveable {
			public class Data : SequenceData<WinterHeli> {
			}
			[LuaExclude] public class DummyCharacter : GameObject {
				/// <summary>
				/// Brain that reports the dummy's position, velocity and bounds.
				/// </summary>
				public class DummyBrain : Brain {
					private readonly DummyCharacter dummy;
					public DummyBrain(DummyCharacter dummy) : base(dummy, 0, ControlsVariant.IMPERSONATION) {
						this.dummy = dummy;
					}
					public override Vector2 _Followable_ChamberPosition => dummy._Followable_ChamberPosition;
					public override Vector2 _Followable_Velocity => dummy._Followable_Velocity;
					public override Vector2 BowelPosition(float lerp) => dummy._Followable_Position(lerp);
					public override bool IsImpersonableByTadpole => false;
					public override bool CanTransformInto => true;
					public override AABB _Followable_AABB => dummy._Followable_AABB;
					public override Vector2 _Followable_Position(float lerp) => dummy._Followable_Position(lerp);
				}
				private DummyBrain brain;
				private AABB aabb;
				private Vector2 position;
				public override Engine.Controller _HasBrain_AI => null;
				public override Brain _HasBrain_Brain => brain;
				public override AABB _Followable_AABB => aabb;
				public override Vector2 _Followable_ChamberPosition => position;
				public override Vector2 _Followable_JammerPosition(float lerp) => position;
				public override Vector2 _Followable_Position(float lerp) => position;
				public override Vector2 _Followable_Velocity => Vector2.Zero;
				/// <summary>
				/// Moves the dummy and rebuilds its bounds as an 8 unit box around the new point.
				/// </summary>
				public void SetPosition(Vector2 position) {
					this.position = position;
					aabb = default(AABB);
					aabb.Update(position, 8f);
				}
				public DummyCharacter(Vector2 position) : base(160u) {
					brain = new DummyBrain(this);
					SetPosition(position);
				}
			}
			private Vector2 dummyPosition;
			private DummyCharacter dummy;
			private Lamp strobe1, strobe2, strobe3, strobe4, strobe5, strobe6;
			private CreditsPage thankYou;
			private int frames;
			public WinterHeli() {
				displayCells = false;
				saveCheckpoint = false;
			}
			/// <summary>
			/// Runs on fresh starts and reloads alike; only the showCredits setting is limited to a
			/// fresh start.
			/// </summary>
			public override void PostLevelLoad() {
				dummyPosition = GetMarker("dummy_position");
				dummy = new DummyCharacter(dummyPosition);
				game.Level.Players.Control(new Handle(dummy));
				game.Camera.Followed = dummy;
				strobe1 = GetObject("strobe_1") as Lamp;
				strobe2 = GetObject("strobe_2") as Lamp;
				strobe3 = GetObject("strobe_3") as Lamp;
				strobe4 = GetObject("strobe_4") as Lamp;
				strobe5 = GetObject("strobe_5") as Lamp;
				strobe6 = GetObject("strobe_6") as Lamp;
				// The thank-you page waits for this 5 second timer, restarted on every load.
				timer.Set(5.0f);
				if (!isLoadingFromSave) {
					game.Engine.Settings.showCredits.Value = true;
					game.Engine.Settings.Apply();
					InitializeCustomObjects();
				}
				SpriteFont locFont = game.Engine.Localization.DefaultFont;
				thankYou = new CreditsPage {
					font = locFont, 
					duration = 300,
					creditsElements = new CreditsElement[] {
						new CreditsElement {
							position = new Vector2(0, 128),
							line = LocToken.Create("credits_thanks_for_playing"),
						},
					},
					onEnd = () => { game.Level.Beat("", 0u, true); },
				};
				game.isCredits = true;
			}
			private void InitializeCustomObjects() {
			}
			/// <summary>
			/// Hides the HUD every frame and, once the timer has run out, advances the page one
			/// frame per update.
			/// </summary>
			public override void Update() {
				game.Level.isHUDLocallyEnabled = false;
				if (timer.IsFinished) {
					thankYou.Update(frames);
					frames += 1;
				}
			}
			public override void Draw(BatchManager batches) {
				double time = game.SecondsSinceStart;
				// Builds a slowly changing phase from two cosines; the offset (cos 6·phase, sin
				// 4·phase) × 24 keeps the dummy within 24 units of the marker on each axis.
				float phase = EngineMath.QuickCos(0.2f * time) * EngineMath.QuickCos(12.11f + 0.1f * time);
				Vector2 shift = new Vector2(
					EngineMath.QuickCos(phase * 6),
					EngineMath.QuickSin(phase * 4)) * 24;
				// Each strobe flashes once every 1.5 seconds and fades linearly over 0.1 second:
				// 0.05 into its cycle the value is 0.5. The offsets 0, 0.1, 0.5, 0.6, 0.2 and 0.3
				// stagger the six strobes.
				float blinkA = (float) Math.Max(0, 1 - 10 * (time % 1.5));
				float blinkB = (float) Math.Max(0, 1 - 10 * ((time + 0.1) % 1.5));
				float blinkC = (float) Math.Max(0, 1 - 10 * ((time + 0.5) % 1.5));
				float blinkD = (float) Math.Max(0, 1 - 10 * ((time + 0.6) % 1.5));
				float blinkE = (float) Math.Max(0, 1 - 10 * ((time + 0.2) % 1.5));
				float blinkF = (float) Math.Max(0, 1 - 10 * ((time + 0.3) % 1.5));
				strobe1.CircuitNode.SetState(blinkA);
				strobe2.CircuitNode.SetState(blinkB);
				strobe3.CircuitNode.SetState(blinkC);
				strobe4.CircuitNode.SetState(blinkD);
				strobe5.CircuitNode.SetState(blinkE);
				strobe6.CircuitNode.SetState(blinkF);
				// The wobble and the camera shake are applied in Draw every frame.
				dummy.SetPosition(dummyPosition + shift);
				game.Camera.Shake(5, 0.2f);
			}
			public override void DrawUI(BatchManager batches) {
				if (timer.IsFinished) thankYou.Draw(game, batches);
			}
		}
		/// <summary>
		/// Minimal followable used as a camera target: a fixed point with a 4 unit box and zero
		/// velocity.
		/// </summary>
		public class DummyFollowable : GameObject {
			public Vector2 position;

			public DummyFollowable() : base(Interface.FOLLOWABLE) {
			}
			public override AABB _Followable_AABB {
				get {
					AABB aabb = default(AABB);
					aabb.Update(position, 4f);
					return aabb;
				}
			}
			public override Vector2 _Followable_ChamberPosition => position;
			public override Vector2 _Followable_JammerPosition(float lerp) => position;
			public override Vector2 _Followable_Position(float lerp) => position;
			public override Vector2 _Followable_Velocity => Vector2.Zero;
		}
		/// <summary>
		/// Base for every sequence. It keeps the link back to SequenceCode, the game, a step timer,
		/// and the name-to-object, marker and polygon dictionaries that make reloads work;
		/// subclasses read level data through GetObject, GetMarker and GetPolygon.
		/// </summary>
		public abstract class Sequence : DisposableResource, ISaveable {
			/// <summary>
			/// Saves the three dictionaries as parallel lists of names and values and rebuilds the
			/// dictionaries on load.
			/// </summary>
			public abstract class SequenceData<T> : DataModel<T> where T : Sequence {
				[BindData(PRE_INIT, "", false, ANY, 25)] public Ref seq;
				[BindData(POST_INIT, "", false, ANY, 36)] public Monster.SaveState.CopiedData.TimeTracker timer;
				public List<string> objectNames = new List<string>();
				public RefList objects = new RefList();
				public List<string> markerNames = new List<string>();
				public List<Vector2> markers = new List<Vector2>();
				public List<string> polygonNames = new List<string>();
				public List<Vector2[]> polygons = new List<Vector2[]>();

				/// <summary>
				/// The lists are filled in dictionary enumeration order, so each name stays at the
				/// same index as its value.
				/// </summary>
				public override void OnSave(DataInstances instances, T entity) {
					SaveData(instances, entity);
					foreach (KeyValuePair<string, GameObject> pair in entity.objects) {
						objectNames.Add(pair.Key);
						objects.Add(instances.Save(pair.Value));
					}
					foreach (KeyValuePair<string, Vector2> pair in entity.markers) {
						markerNames.Add(pair.Key);
						markers.Add(pair.Value);
					}
					foreach (KeyValuePair<string, Vector2[]> pair in entity.polygons) {
						polygonNames.Add(pair.Key);
						polygons.Add(pair.Value);
					}
				}
				/// <summary>
				/// The dictionaries are rebuilt before LoadData runs, so the lookups in
				/// PostLevelLoad find them; a duplicate name would make Dictionary.Add throw.
				/// </summary>
				public override void OnLoad(DataInstances instances, GameSystem game, T entity) {
					entity.objects = new Dictionary<string, GameObject>();
					for (int i = 0, length = objects.Count; i < length; ++i) {
						entity.objects.Add(objectNames[i], instances.Load<GameObject>(objects[i]));
					}
					entity.markers = new Dictionary<string, Vector2>();
					for (int i = 0, length = markers.Count; i < length; ++i) {
						entity.markers.Add(markerNames[i], markers[i]);
					}
					entity.polygons = new Dictionary<string, Vector2[]>();
					for (int i = 0, length = polygons.Count; i < length; ++i) {
						entity.polygons.Add(polygonNames[i], polygons[i]);
					}
					LoadData(instances, game, entity);
				}
			}
			protected SequenceCode seq;
			protected GameSystem game;
			/// <summary>
			/// Set to false by Initialize and to true by InitializeForLoad; subclasses check it to
			/// decide whether to create their objects or fetch them.
			/// </summary>
			protected bool isLoadingFromSave = false;
			protected TimeTracker timer;
			/// <summary>
			/// Subclass constructors may change these before Initialize runs: Initialize reads
			/// displayCells, and SequenceCode.PostInitialize reads saveCheckpoint and
			/// isSavedInOverworld.
			/// </summary>
			public bool saveCheckpoint = true, isSavedInOverworld = false, displayCells = true;
			protected Dictionary<string, GameObject> objects;
			protected Dictionary<string, Vector2> markers;
			protected Dictionary<string, Vector2[]> polygons;

			protected Sequence() {
			}

			abstract public void PostLevelLoad();
			abstract public void Update();

			/// <summary>
			/// Registers an object the sequence created, so it is saved and can be fetched by name
			/// on a reload; a repeated name throws.
			/// </summary>
			public GameObject AddObject(string name, GameObject obj) {
				objects.Add(name, obj);
				return obj;
			}

			/// <summary>
			/// Called by SequenceCode before PostInitialize on both fresh starts and loads; in this
			/// code only ScriptedSequence overrides it.
			/// </summary>
			[LuaExcludeDeep] public virtual void PreInitialize(GameSystem game) {
			}

			/// <summary>
			/// Registers a value directly, without a level lookup.
			/// </summary>
			public Vector2 AddMarker(string name, Vector2 marker) {
				markers.Add(name, marker);
				return marker;
			}
			public Vector2[] AddPolygon(string name, Vector2[] poly) {
				polygons.Add(name, poly);
				return poly;
			}
			/// <summary>
			/// On a fresh start the name is looked up in the level, throwing if it is absent, and
			/// recorded; on a reload only the restored dictionary is used. Because Dictionary.Add
			/// throws on duplicates, asking for the same name twice during a fresh start throws.
			/// </summary>
			public GameObject GetObject(string name) {
				if (!game.IsLoadingFromSave) objects.Add(name, seq.RequireObject(name));
				// A missing or null entry ends in an exception that names the object.
				if (objects.TryGetValue(name, out GameObject result) && result != null) {
					return result;
				}
				throw new Exception($"{name}: object not found");
			}
			public Vector2 GetMarker(string name) {
				if (!game.IsLoadingFromSave) markers.Add(name, seq.RequireMarker(name));
				if (markers.TryGetValue(name, out Vector2 result)) {
					return result;
				}
				throw new Exception($"{name}: marker not found");
			}
			public Vector2[] GetPolygon(string name) {
				if (!game.IsLoadingFromSave) polygons.Add(name, seq.RequirePolygon(name));
				if (polygons.TryGetValue(name, out Vector2[] result)) {
					return result;
				}
				throw new Exception($"{name}: polygon not found");
			}

			/// <summary>
			/// Fresh-start setup: empty dictionaries, a zero timer and, when displayCells is set,
			/// the cells effect set to level 1 and told to fade to 0.
			/// </summary>
			public Sequence Initialize(GameSystem game, SequenceCode seq) {
				this.game = game;
				this.seq = seq;
				objects = new Dictionary<string, GameObject>();
				markers = new Dictionary<string, Vector2>();
				polygons = new Dictionary<string, Vector2[]>();
				timer = new TimeTracker(game.Engine, 0f);
				isLoadingFromSave = false;
				if (displayCells) {
					game.Engine.CellsEffect.Level = 1f;
					game.Engine.CellsEffect.FadeTo(0f, 0.2f);
					game.Engine.CellsEffect.RandomizeCells(game.Random);
				}
				return this;
			}
			/// <summary>
			/// Reload setup: the dictionaries stay as SequenceData.OnLoad rebuilt them; only the
			/// timer is recreated and the cells randomised.
			/// </summary>
			public void InitializeForLoad(GameSystem game) {
				this.game = game;
				timer = new TimeTracker(game.Engine, 0f);
				isLoadingFromSave = true;
				if (displayCells) {
					game.Engine.CellsEffect.RandomizeCells(game.Random);
				}
			}
			virtual public void Draw(BatchManager batches) {
			}
			virtual public void DrawUI(BatchManager batches) {
			}
		}

		/// <summary>
		/// Set by Finish; Update then animates the cells toward 0.
		/// </summary>
		protected bool isFinished;
		/// <summary>
		/// One-off request for a checkpoint, handled on the next Update.
		/// </summary>
		private bool saveAdhocCheckpoint = false;
		private GameSystem game;

		private Sequence sequence;

		/// <summary>
		/// Objects of this type are loaded into a SequenceCodeSystem that is set up for loading.
		/// </summary>
		public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0) {
			SequenceCodeSystem system = new SequenceCodeSystem();
			system.InitializeForLoad(game);
			return system;
		}

		public Sequence Context => sequence;

		public SequenceCode() {
		}

		/// <summary>
		/// Builds the numbered sequence (0, 1, 2, 3 for WinterHeli, 0xFF for Credits) and then runs
		/// InitializeForLoad for the common PreInitialize and checkpoint steps; any other number
		/// leaves sequence null when that step uses it.
		/// </summary>
		public SequenceCode Initialize(GameSystem game, int sequenceNumber) {
			switch (sequenceNumber) {
				case 0: {
					sequence = new Sequence0().Initialize(game, this);
					break;
				}
				case 1: {
					sequence = new Sequence1().Initialize(game, this);
					break;
				}
				case 2: {
					sequence = new Sequence2().Initialize(game, this);
					break;
				}
				case 3: {
					sequence = new WinterHeli().Initialize(game, this);
					break;
				}
				case 0xFF: {
					sequence = new Credits().Initialize(game, this);
					break;
				}
			}
			InitializeForLoad(game);
			return this;
		}

		/// <summary>
		/// Builds a ScriptedSequence from a file under Content/Scripts, or from the loaded mod's
		/// Scripts folder when the file exists there; File.ReadAllText throws if the chosen file is
		/// missing.
		/// </summary>
		public SequenceCode InitializeScripted(GameSystem game, string scriptFile) {
			var scriptSequence = new ScriptedSequence();
			EngineSystem engine = game.Engine;
			string dataPath = "Content/Scripts";
			if (engine.currentMod.isLoaded && File.Exists(Path.Combine($"{engine.currentMod.directory}/Scripts", scriptFile))) {
				dataPath = $"{engine.currentMod.directory}/Scripts";
			}
			string scriptFullPath = Path.Combine(dataPath, scriptFile);
			// Order matters: the script is stored first so PreInitialize can run it, and
			// Initialize comes afterwards to set the game, the dictionaries and the timer.
			scriptSequence.LoadScript(game.Engine, File.ReadAllText(scriptFullPath), scriptFile);
			scriptSequence.PreInitialize(game);
			scriptSequence.Initialize(game, this);
			sequence = scriptSequence;
			// game must be set before PostInitialize reads game.Level.
			this.game = game;
			PostInitialize();
			return this;
		}
		/// <summary>
		/// Common last step of a numbered setup and of a reload: lets the sequence pre-initialise,
		/// then applies its save flags.
		/// </summary>
		public void InitializeForLoad(GameSystem game) {
			this.game = game;
			sequence.PreInitialize(game);
			PostInitialize();
		}
		/// <summary>
		/// A checkpoint is requested only on a fresh start of a sequence that asks for one.
		/// </summary>
		private void PostInitialize() {
			game.Level.isSavedInOverworld = sequence.isSavedInOverworld;
			if (!game.IsLoadingFromSave && sequence.saveCheckpoint)
				saveAdhocCheckpoint = true;
		}
		/// <summary>
		/// Disposes the sequence; for a ScriptedSequence this also disposes its LuaApi.
		/// </summary>
		protected override void DisposeManaged() {
			sequence?.Dispose();
		}
		/// <summary>
		/// Forwards to the sequence, where the numbered sequences look up their level data.
		/// </summary>
		public void PostLevelLoad() {
			sequence.PostLevelLoad();
		}
		/// <summary>
		/// Called by the nested sequences through seq; randomises the cell targets for the outro.
		/// </summary>
		private void Finish() {
			isFinished = true;
			game.Engine.CellsEffect.RandomizeTargets(game.Random);
		}
		/// <summary>
		/// Throws when the level has no object by that name, so a misnamed object stops the
		/// sequence during setup.
		/// </summary>
		public GameObject RequireObject(string name) {
			GameObject obj = game.Level.FindObject(name);
			if (obj == null) {
				throw new Exception($"Object not found: {name}");
			}
			return obj;
		}
		/// <summary>
		/// Connects each named object's circuit node to the next object's node, passing that node
		/// through evaluator first: names a, b, c give a→b and b→c. A missing name throws.
		/// </summary>
		public void ConnectObjects(Func<string, CircuitNode, CircuitNode> evaluator, params string[] names) {
			GameObject previousObject = null;
			for (int i = 0; i < names.Length; ++i) {
				GameObject go = RequireObject(names[i]);
				if (previousObject != null) {
					previousObject.CircuitNode.ConnectTo(evaluator(names[i], go.CircuitNode));
				}
				previousObject = go;
			}
		}
		public Vector2[] RequirePolygon(string name) {
			if (!game.Level.FindPolygon(name, out Vector2[] poly)) {
				throw new Exception($"Polygon not found: {name}");
			}
			return poly;
		}
		public Vector2 RequireMarker(string name) {
			if (!game.Level.FindMarker(name, out Vector2 marker)) {
				throw new Exception($"Marker not found: {name}");
			}
			return marker;
		}

		/// <summary>
		/// The cells effect runs first, then the one-off checkpoint, then the sequence, so the
		/// checkpoint is saved before the sequence's first update.
		/// </summary>
		public void Update() {
			if (sequence.displayCells) {
				if (isFinished) {
					game.Engine.CellsEffect.AnimateCells(0f, 1f);
				} else {
					game.Engine.CellsEffect.AnimateCells(1f, 0.2f);
					// Until 2 seconds after start the cell animation is held at 0; after that
					// FadeTo(1f, 0.5f) is issued again on every frame.
					if (game.SecondsSinceStart > 2.0) {
						game.Engine.CellsEffect.FadeTo(1f, 0.5f);
					} else {
						game.Engine.CellsEffect.SetAnimation(0f);
					}
				}
			}
			if (saveAdhocCheckpoint) {
				game.Engine.Save.SaveCheckpoint(game, true);
				saveAdhocCheckpoint = false;
			}
			sequence.Update();
		}
		public void Draw(BatchManager batches) {
			sequence.Draw(batches);
		}
		public void DrawUI(BatchManager batches) {
			sequence.DrawUI(batches);
		}
	}
}
