/*
 * Implements a door-like level object that a monster can squeeze into to leave for another level.
 * The door is drawn from five left-wing pieces, five right-wing pieces, three top pieces and three
 * bottom pieces, each placed at an offset from position. Draw advances the active keyframe
 * Animation into the shared tmpState pose, and Update then reads that pose for smoke and light
 * positions, so Update works from the pose computed by the previous Draw. A biomass hit while
 * OPENED starts the closing animation; when it ends and the squeeze delay runs out, Update
 * completes the level. A reload with returnDestroyed set plays the destroying animation instead,
 * and two circuit states report whether the door is not open and whether it is destroyed.
 */
using Monster.Engine; 
using Monster.Physics;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.SaveState;
using Monster.Common;
using Microsoft.Xna.Framework;
using Monster.Sounds;
using Monster.Physics.Bodies;
using System;
using Monster.Graphics;
using System.Collections.Generic;

using Sprite = Monster.Graphics.Sprite;
using SpriteCollection = Monster.Graphics.SpriteCollection;

namespace Monster.Gameplay.Objects
{

	public class SequenceEntrance : GameObject, ISaveable
	{
		/// <summary>
		/// Persisted fields for the entrance; OnSave and OnLoad pass the whole entity to SaveData
		/// and LoadData, so any new state that must survive a reload needs its own BindData field
		/// here.
		/// </summary>
		public class Data : DataModel<SequenceEntrance>
		{
			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 22)]
			public Vector2 position;
			
			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 23)]
			public string nextLevel;
			
			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 24)]
			public SequenceEntranceAnimationState animationState;
			
			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 25)]
			public SequenceEntranceScreen screen;
			
			/// <summary>
			/// Set to true when a monster enters. If the object is loaded with it still true,
			/// InitializeForLoad plays the destroying animation and clears it.
			/// </summary>
			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 26)]
			public bool returnDestroyed;
            
			/// <summary>
			/// Circuit node exposed through CircuitNode; Update keeps it on whenever the door is
			/// not OPENED.
			/// </summary>
			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 27)]
			public Ref state;
            /// <summary>
            /// Circuit node exposed through DestroyedState; Update keeps it on only while the door
            /// is DESTROYED.
            /// </summary>
            [BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 28)]
            public Ref destroyedState;

			[BindData (DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 29)]
			public Ref monsterSqueezingIn;

			public override void OnSave(DataInstances instances, SequenceEntrance entity)
			{
				SaveData (instances, entity);
			}

			public override void OnLoad(DataInstances instances, GameSystem game, SequenceEntrance entity)
			{
				LoadData (instances, game, entity);
			}
		}

		/// <summary>
		/// Keyframe poses shared by every instance. Each pose holds per-piece offsets from position
		/// plus an illumination weight.
		/// </summary>
		static readonly AnimationState closed;
		static readonly AnimationState opened;
		static readonly AnimationState destroyed;
		static readonly AnimationState closing1;
		static readonly AnimationState closing2;
		static readonly AnimationState closing3;
		static readonly AnimationState closing4;
		static readonly AnimationState closing5;
		static readonly AnimationState closing6;

		/// <summary>
		/// In every pose the right-wing offsets mirror the left-wing ones with x negated. closing6
		/// holds the same values as closed, so the static CLOSED pose picks up exactly where the
		/// closing animation ends. destroyed keeps the closed wings, moves the top and bottom
		/// pieces to y -16 and 16, and has illumination 0.
		/// </summary>
		static SequenceEntrance ()
		{
			closed = CreateState (
				new[] { new Vector2 (-16, 0), new Vector2 (-72, 0), new Vector2 (-16, 0), new Vector2 (-48, -32), new Vector2 (-48, 32) },
				new[] { new Vector2 (16, 0), new Vector2 (72, 0), new Vector2 (16, 0), new Vector2 (48, -32), new Vector2 (48, 32) },
				new[] { new Vector2 (0, 0), new Vector2 (0, 0), new Vector2 (0, 0) },
				new[] { new Vector2 (0, 0), new Vector2 (0, 0), new Vector2 (0, 0) },
				1);
			opened = CreateState (
				new[] { new Vector2 (-32, -32), new Vector2 (-32, 0), new Vector2 (-32, 32), new Vector2 (-56, 0), new Vector2 (-56, 0) },
				new[] { new Vector2 (32, -32), new Vector2 (32, 0), new Vector2 (32, 32), new Vector2 (56, 0), new Vector2 (56, 0) },
				new[] { new Vector2 (-16, -32), new Vector2 (0, -32), new Vector2 (16, -32) },
				new[] { new Vector2 (-16, 32), new Vector2 (0, 32), new Vector2 (16, 32) },
				0);
			destroyed = CreateState (
				new[] { new Vector2 (-16, 0), new Vector2 (-72, 0), new Vector2 (-16, 0), new Vector2 (-48, -32), new Vector2 (-48, 32) },
				new[] { new Vector2 (16, 0), new Vector2 (72, 0), new Vector2 (16, 0), new Vector2 (48, -32), new Vector2 (48, 32) },
				new[] { new Vector2 (0, -16), new Vector2 (0, -16), new Vector2 (0, -16) },
				new[] { new Vector2 (0, 16), new Vector2 (0, 16), new Vector2 (0, 16) },
				0);
			closing1 = CreateState (
				new[] { new Vector2 (-32, -32), new Vector2 (-64, 0), new Vector2 (-32, 32), new Vector2 (-88, 0), new Vector2 (-88, 0) },
				new[] { new Vector2 (32, -32), new Vector2 (64, 0), new Vector2 (32, 32), new Vector2 (88, 0), new Vector2 (88, 0) },
				new[] { new Vector2 (0, -16), new Vector2 (0, -16), new Vector2 (0, -16) },
				new[] { new Vector2 (0, 16), new Vector2 (0, 16), new Vector2 (0, 16) },
				0);
			closing2 = CreateState (
				new[] { new Vector2 (-32, -32), new Vector2 (-64, 0), new Vector2 (-32, 32), new Vector2 (-88, -32), new Vector2 (-88, 32) },
				new[] { new Vector2 (32, -32), new Vector2 (64, 0), new Vector2 (32, 32), new Vector2 (88, -32), new Vector2 (88, 32) },
				new[] { new Vector2 (0, -16), new Vector2 (0, -16), new Vector2 (0, -16) },
				new[] { new Vector2 (0, 16), new Vector2 (0, 16), new Vector2 (0, 16) },
				1);
			closing3 = CreateState (
				new[] { new Vector2 (-32, -32), new Vector2 (-88, 0), new Vector2 (-32, 32), new Vector2 (-88, -32), new Vector2 (-88, 32) },
				new[] { new Vector2 (32, -32), new Vector2 (88, 0), new Vector2 (32, 32), new Vector2 (88, -32), new Vector2 (88, 32) },
				new[] { new Vector2 (0, -16), new Vector2 (0, -16), new Vector2 (0, -16) },
				new[] { new Vector2 (0, 16), new Vector2 (0, 16), new Vector2 (0, 16) },
				1);
			closing4 = CreateState (
				new[] { new Vector2 (-16, -16), new Vector2 (-72, 0), new Vector2 (-16, 16), new Vector2 (-72, -32), new Vector2 (-72, 32) },
				new[] { new Vector2 (16, -16), new Vector2 (72, 0), new Vector2 (16, 16), new Vector2 (72, -32), new Vector2 (72, 32) },
				new[] { new Vector2 (0, -16), new Vector2 (0, -16), new Vector2 (0, -16) },
				new[] { new Vector2 (0, 16), new Vector2 (0, 16), new Vector2 (0, 16) },
				1);
			closing5 = CreateState (
				new[] { new Vector2 (-16, 0), new Vector2 (-72, 0), new Vector2 (-16, 0), new Vector2 (-72, -32), new Vector2 (-72, 32) },
				new[] { new Vector2 (16, 0), new Vector2 (72, 0), new Vector2 (16, 0), new Vector2 (72, -32), new Vector2 (72, 32) },
				new[] { new Vector2 (0, 0), new Vector2 (0, 0), new Vector2 (0, 0) },
				new[] { new Vector2 (0, 0), new Vector2 (0, 0), new Vector2 (0, 0) },
				1);
			closing6 = CreateState (
				new[] { new Vector2 (-16, 0), new Vector2 (-72, 0), new Vector2 (-16, 0), new Vector2 (-48, -32), new Vector2 (-48, 32) },
				new[] { new Vector2 (16, 0), new Vector2 (72, 0), new Vector2 (16, 0), new Vector2 (48, -32), new Vector2 (48, 32) },
				new[] { new Vector2 (0, 0), new Vector2 (0, 0), new Vector2 (0, 0) },
				new[] { new Vector2 (0, 0), new Vector2 (0, 0), new Vector2 (0, 0) },
				1);
		}

		/// <summary>
		/// Copies the arrays into the fixed-size arrays of a new AnimationState (5, 5, 3, 3). A
		/// longer source array makes CopyTo throw, and a shorter one leaves the remaining offsets
		/// at zero.
		/// </summary>
		static AnimationState CreateState (Vector2[] leftWing, Vector2[] rightWing, Vector2[] up, Vector2[] down, float illumination)
		{
			var result = new AnimationState ();
			leftWing.CopyTo (result.leftWing, 0);
			rightWing.CopyTo (result.rightWing, 0);
			up.CopyTo (result.up, 0);
			down.CopyTo (result.down, 0);
			result.illumination = illumination;
			return result;
		}

		/// <summary>
		/// One pose of the door: offsets from the object's position for each piece, plus an
		/// illumination weight from 0 to 1 that scales the glow sprites and the main light.
		/// </summary>
		class AnimationState
		{
			public readonly Vector2[] leftWing = new Vector2[5];
			public readonly Vector2[] rightWing = new Vector2[5];
			public readonly Vector2[] up = new Vector2[3];
			public readonly Vector2[] down = new Vector2[3];
			public float illumination;

			/// <summary>
			/// Writes into this instance, so a and b may both differ from it. Passing the same pose
			/// twice with progress 0 snaps to that pose. Example: leftWing[1] from opened (-32,0)
			/// to closing1 (-64,0) at progress 0.5 gives (-48,0) before ReturnRound. When smooth is
			/// set, progress is remapped by Smooth01 first. illumination is interpolated but not
			/// passed through ReturnRound.
			/// </summary>
			public void Lerp(AnimationState a, AnimationState b, float progress, bool smooth) {
				if (smooth) { progress = EngineMath.Smooth01(progress); }
				for (int i = 0; i < leftWing.Length; i++) {
					leftWing[i] = Vector2.Lerp(a.leftWing[i], b.leftWing[i], progress).ReturnRound();
				}
				for (int i = 0; i < rightWing.Length; i++) {
					rightWing[i] = Vector2.Lerp(a.rightWing[i], b.rightWing[i], progress).ReturnRound();
				}
				for (int i = 0; i < up.Length; i++) {
					up[i] = Vector2.Lerp(a.up[i], b.up[i], progress).ReturnRound();
				}
				for (int i = 0; i < down.Length; i++) {
					down[i] = Vector2.Lerp(a.down[i], b.down[i], progress).ReturnRound();
				}
				illumination = MathHelper.Lerp(a.illumination, b.illumination, progress);
			}
		}

		/// <summary>
		/// Timeline of keyframes. Segment i moves from states[i] to states[i+1] over durations[i],
		/// using smoothing[i]. callbacks[i] runs on the first Compute after keyframe i is reached.
		/// The duration of the last keyframe is never read.
		/// </summary>
		class Animation
		{
			/// <summary>
			/// Becomes true on the Compute call that lands on the final keyframe, because that call
			/// sets currentState to totalStates.
			/// </summary>
			public bool IsFinished { get { return currentState >= totalStates; } }

			readonly List<AnimationState> states = new List<AnimationState>(8);
			readonly List<float> durations = new List<float>(8);
			readonly List<bool> smoothing = new List<bool>(8);
			readonly List<Action> callbacks = new List<Action>(8);
			private int totalStates;
			private int currentState;
			private long ticks;
			private bool freshRun;

			/// <summary>
			/// Returns this so that keyframes can be chained. At least one keyframe must be added
			/// before Compute runs, because Compute indexes callbacks[currentState].
			/// </summary>
			public Animation Add(AnimationState state, float duration, bool smoothing = false, Action callback = null) {
				states.Add(state);
				durations.Add(duration);
				this.smoothing.Add(smoothing);
				callbacks.Add(callback);
				totalStates++;
				return this;
			}

			/// <summary>
			/// Called once per Draw with the frame's scaled delta. It writes the current pose into
			/// intoState, and at most one segment boundary is crossed per call.
			/// </summary>
			public void Compute(long deltaTicks, AnimationState intoState) {
				// Runs the callback of the keyframe just reached, once per keyframe, before the
				// pose is computed. For the final keyframe this happens in the same call that
				// finishes the animation.
				if (freshRun) {
					if (callbacks[currentState] != null) {
						callbacks[currentState]();
					}
					freshRun = false;
				}
				// The final keyframe is reached: snap to it and mark the animation finished.
				if (currentState >= totalStates - 1) {
					AnimationState final = states[totalStates - 1];
					intoState.Lerp(final, final, 0, false);
					currentState = totalStates;
					return;
				}
				AnimationState from = states[currentState];
				AnimationState to = states[currentState + 1];
				float duration = durations[currentState];
				// Durations are in seconds and ticks use 10,000,000 per second. Example: 0.7 s is
				// 7,000,000 ticks, and 3,500,000 accumulated ticks give progress 0.5.
				long durationTicks = (long)(duration * 10000000.0);
				// Progress uses the ticks accumulated before this frame's delta is added, so the
				// drawn pose trails the clock by one frame.
				float progress = (float)(ticks * 0.0000001 / duration);
				intoState.Lerp(from, to, progress, smoothing[currentState]);
				ticks += deltaTicks;
				if (ticks >= durationTicks) {
					// Subtracts the duration instead of zeroing, so any overshoot carries into the
					// next segment and the total running time stays accurate.
					ticks -= durationTicks;
					freshRun = true;
					currentState++;
				}
			}

			/// <summary>
			/// Restarts from the first keyframe and arms its callback.
			/// </summary>
			public void Start() {
				currentState = 0;
				freshRun = true;
			}
		}

		/// <summary>
		/// The current pose. Draw writes it each frame, and Update reads it for smoke emitters and
		/// screen-light positions.
		/// </summary>
		readonly AnimationState tmpState = new AnimationState();

		/// <summary>
		/// The logical door state, which changes immediately on an event. activeAnimation
		/// separately plays the visual transition toward it.
		/// </summary>
		SequenceEntranceAnimationState animationState;
		SequenceEntranceScreen screen;
		GameSystem game;
		Vector2 position;
		string nextLevel;
		/// <summary>
		/// The monster currently being squeezed in. Update calls Unsqueeze on it and clears the
		/// handle once the door is DESTROYED and no animation remains.
		/// </summary>
		Handle<Monster> monsterSqueezingIn;

		Light illuminationLight;
		Light screenLight1;
		Light screenLight2;

		bool returnDestroyed;
		/// <summary>
		/// Set by OnDetectBiomass. Update completes the level once this is set, the animation is
		/// done and the squeeze delay has finished.
		/// </summary>
		bool loadLevelOnAnimationEnd;
        /// <summary>
        /// Requests a checkpoint save on the next Update instead of saving during
        /// InitializeForLoad.
        /// </summary>
        bool saveAdhocCheckpoint;
		/// <summary>
		/// True between the StartSmokeEmission and ClosingEnded callbacks of the closing animation;
		/// while set, Update emits pressurized smoke jets.
		/// </summary>
		bool smokeEmission;

		SpriteCollection terminalSprite;
		SpriteCollection seqLoadingSprite;
		public SpriteCollection screenSprite;

		Sprite leftWing0;
		Sprite leftWing1;
		Sprite leftWing2;
		Sprite leftWing3;
		Sprite leftWing4;

		Sprite rightWing0;
		Sprite rightWing1;
		Sprite rightWing2;
		Sprite rightWing3;
		Sprite rightWing4;

		Sprite upLeft;
		Sprite up;
		Sprite upRight;
		Sprite downLeft;
		Sprite down;
		Sprite downRight;

		Sprite leftWing0Illum;
		Sprite leftWing1Illum;
		Sprite leftWing2Illum;
		Sprite leftWing3Illum;
		Sprite leftWing4Illum;

		Sprite rightWing0Illum;
		Sprite rightWing1Illum;
		Sprite rightWing2Illum;
		Sprite rightWing3Illum;
		Sprite rightWing4Illum;

		Sprite upLeftIllum;
		Sprite upIllum;
		Sprite upRightIllum;
		Sprite downLeftIllum;
		Sprite downIllum;
		Sprite downRightIllum;

		Sprite bg;
		Sprite bgIllumination;

		SinglePointBody interactionBody;
		/// <summary>
		/// Started by ClosingEnded; Update waits for it to finish before completing the level.
		/// </summary>
		TimeTracker squeezeDelay;

		SoundDescription idleSound;
		SoundDescription closingSound;
		SoundDescription destructionSound;
		SoundSource source;

		Animation closing;
		Animation destroying;
		/// <summary>
		/// The animation currently playing, or null. Draw sets it to null once IsFinished, and from
		/// then on draws the static pose for animationState.
		/// </summary>
		Animation activeAnimation;

		State state;
        State destroyedState;

		public override ObjectSystem CreateParentObjectSystem (GameSystem game, uint subtype = 0)
		{
			var sys = new SequenceEntranceSystem ();
			sys.InitializeForLoad (game);
			return sys;
		}

		/// <summary>
		/// Other circuit logic reads the entrance through this node.
		/// </summary>
		public override CircuitNode CircuitNode { get { return state; } }
        public State DestroyedState { get { return destroyedState; } }

		public SequenceEntrance() : base (1024) {}

		/// <summary>
		/// Resolves sprites, sounds, lights, animations and the interaction body from fields
		/// already set, so position, screen and returnDestroyed must be assigned before this call.
		/// Initialize sets them directly; the loaded Data fields carry the same values.
		/// </summary>
		public void InitializeForLoad (GameSystem game) {
			this.game = game;
			terminalSprite = game.Engine.Sprites ["Sequences/seq_entrance_term"];
			seqLoadingSprite = game.Engine.Sprites ["Sequences/seq_loading"];
			// A screen value outside these three cases leaves screenSprite unset.
			switch (screen) {
				case SequenceEntranceScreen.SEQUENCE0:
					screenSprite = game.Engine.Sprites ["Sequences/seq0_screen"];
					break;
				case SequenceEntranceScreen.SEQUENCE1:
					screenSprite = game.Engine.Sprites ["Sequences/seq1_screen"];
					break;
				case SequenceEntranceScreen.SEQUENCE2:
					screenSprite = game.Engine.Sprites ["Sequences/seq2_screen"];
					break;
			}
			squeezeDelay = new TimeTracker (game.Engine, 1);
			idleSound = game.SoundSystem.FindSoundDescription ("sounds/sequence_entrance/idle");
			closingSound = game.SoundSystem.FindSoundDescription ("sounds/sequence_entrance/closing");
			destructionSound = game.SoundSystem.FindSoundDescription ("sounds/sequence_entrance/destruction");
			source = new SoundSource (game.SoundSystem, game.AISoundSystem);

			leftWing0 = game.Engine.Sprites ["Sequences/seq_entrance_l_0"].Sprite;
			leftWing1 = game.Engine.Sprites ["Sequences/seq_entrance_l_1"].Sprite;
			leftWing2 = game.Engine.Sprites ["Sequences/seq_entrance_l_2"].Sprite;
			leftWing3 = game.Engine.Sprites ["Sequences/seq_entrance_l_3"].Sprite;
			leftWing4 = game.Engine.Sprites ["Sequences/seq_entrance_l_4"].Sprite;

			rightWing0 = game.Engine.Sprites ["Sequences/seq_entrance_r_0"].Sprite;
			rightWing1 = game.Engine.Sprites ["Sequences/seq_entrance_r_1"].Sprite;
			rightWing2 = game.Engine.Sprites ["Sequences/seq_entrance_r_2"].Sprite;
			rightWing3 = game.Engine.Sprites ["Sequences/seq_entrance_r_3"].Sprite;
			rightWing4 = game.Engine.Sprites ["Sequences/seq_entrance_r_4"].Sprite;

			upLeft = game.Engine.Sprites ["Sequences/seq_entrance_u_l"].Sprite;
			up = game.Engine.Sprites ["Sequences/seq_entrance_u"].Sprite;
			upRight = game.Engine.Sprites ["Sequences/seq_entrance_u_r"].Sprite;
			downLeft = game.Engine.Sprites ["Sequences/seq_entrance_d_l"].Sprite;
			down = game.Engine.Sprites ["Sequences/seq_entrance_d"].Sprite;
			downRight = game.Engine.Sprites ["Sequences/seq_entrance_d_r"].Sprite;

			leftWing0Illum = game.Engine.Sprites ["Sequences/seq_entrance_l_0_illumination"].Sprite;
			leftWing1Illum = game.Engine.Sprites ["Sequences/seq_entrance_l_1_illumination"].Sprite;
			leftWing2Illum = game.Engine.Sprites ["Sequences/seq_entrance_l_2_illumination"].Sprite;
			leftWing3Illum = game.Engine.Sprites ["Sequences/seq_entrance_l_3_illumination"].Sprite;
			leftWing4Illum = game.Engine.Sprites ["Sequences/seq_entrance_l_4_illumination"].Sprite;

			rightWing0Illum = game.Engine.Sprites ["Sequences/seq_entrance_r_0_illumination"].Sprite;
			rightWing1Illum = game.Engine.Sprites ["Sequences/seq_entrance_r_1_illumination"].Sprite;
			rightWing2Illum = game.Engine.Sprites ["Sequences/seq_entrance_r_2_illumination"].Sprite;
			rightWing3Illum = game.Engine.Sprites ["Sequences/seq_entrance_r_3_illumination"].Sprite;
			rightWing4Illum = game.Engine.Sprites ["Sequences/seq_entrance_r_4_illumination"].Sprite;

			upLeftIllum = game.Engine.Sprites ["Sequences/seq_entrance_u_l_illumination"].Sprite;
			upIllum = game.Engine.Sprites ["Sequences/seq_entrance_u_illumination"].Sprite;
			upRightIllum = game.Engine.Sprites ["Sequences/seq_entrance_u_r_illumination"].Sprite;
			downLeftIllum = game.Engine.Sprites ["Sequences/seq_entrance_d_l_illumination"].Sprite;
			downIllum = game.Engine.Sprites ["Sequences/seq_entrance_d_illumination"].Sprite;
			downRightIllum = game.Engine.Sprites ["Sequences/seq_entrance_d_r_illumination"].Sprite;

			bg = game.Engine.Sprites ["Sequences/seq_entrance_bg"].Sprite;
			bgIllumination = game.Engine.Sprites ["Sequences/seq_entrance_bg_illumination"].Sprite;

			// The lights are created at position. Update moves the two screen lights each frame,
			// and Draw sets all intensities before drawing them.
			illuminationLight = game.Lighting.CreateLight (position, 600, 32, new Color (0xad, 0xff, 0xe1), false, 1, 6);
			screenLight1 = game.Lighting.CreateLight (position, 64, 32, new Color (0xad, 0xff, 0xe1), false, 0.5f, 6);
			screenLight2 = game.Lighting.CreateLight (position, 64, 32, new Color (226, 187, 130), false, 0.5f, 6);
		
			// Closing timeline: a 2 s hold on opened, then opened to closing1 over 2 s with
			// smoothing, then 1 s, 0.7 s, a smoothed 0.7 s, 0.4 s and 0.4 s, about 7.2 s in total.
			// Smoke jets start when closing4 is reached, DoorClose runs at closing5, and
			// ClosingEnded runs at closing6. The last duration of 1 is never used.
			closing = new Animation ();
			closing.Add (opened, 2f, true);
			closing.Add (opened, 2f, true);
			closing.Add (closing1, 1);
			closing.Add (closing2, 0.7f);
			closing.Add (closing3, 0.7f, true);
			closing.Add (closing4, 0.4f, false, StartSmokeEmission);
			closing.Add (closing5, 0.4f, false, DoorClose);
			closing.Add (closing6, 1, false, ClosingEnded);
			// Destroying timeline: closed to destroyed over 3 s, which also fades illumination
			// from 1 to 0, then DoorDamaged when destroyed is reached.
			destroying = new Animation ();
			destroying.Add (closed, 3f);
			destroying.Add (destroyed, 0.1f, false, DoorDamaged);

			// A static sensor with radius 64 that has no collision flags of its own and reacts
			// only to BIOMASS. Update activates it only while the door is OPENED.
			interactionBody = new SinglePointBody (game.Physics, new PhysicalPoint (position), 4, 1, false) {
				radius = 64.0f,
				sponge = 0.0f,
				restitution = 0.0f,
				collisionFlags = CollisionMask.NONE,
				collideWith = CollisionMask.BIOMASS,
				IsDynamic = false,
			};
			interactionBody.OnCollision += OnDetectBiomass;

			// This object was left by a monster squeezing in, so it returns already destroyed. The
			// destroying animation replays from the closed pose, and the flag is cleared so a
			// later save does not replay it again. The checkpoint is written by Update on the next
			// frame.
			if (returnDestroyed) {
				animationState = SequenceEntranceAnimationState.DESTROYED;
				activeAnimation = destroying;
				smokeEmission = false;
				activeAnimation.Start ();
				returnDestroyed = false;
                saveAdhocCheckpoint = true;
				game.SoundSystem.PlayOneShot (position, 1f, destructionSound);
			}
		}

		/// <summary>
		/// Reacts only to a monster node whose parent wants the sequence-entrance interaction.
		/// Switching animationState to CLOSED right away makes the next Update stop the idle sound
		/// and remove the body's references, while the closing animation still starts from the
		/// opened pose.
		/// </summary>
		void OnDetectBiomass(BodyCollision collision) {
			MonsterNode monsterCollider = collision.b.userData as MonsterNode;
			if (monsterCollider != null && monsterCollider.parent != null && monsterCollider.parent.WantsToPerformExternalInteraction(PlayerLocalization.INTERACTION_SEQUENCE_ENTRANCE)) {
				monsterSqueezingIn = new Handle<Monster>(monsterCollider.parent);
				monsterCollider.parent.SqueezeTo(position, -1, 1.4f, true);
				animationState = SequenceEntranceAnimationState.CLOSED;
				// Marks the saved data so that a reload of this object brings the door back
				// destroyed.
				returnDestroyed = true;
				loadLevelOnAnimationEnd = true;
				activeAnimation = closing;
				smokeEmission = false;
				activeAnimation.Start ();
				game.SoundSystem.PlayOneShot (position, 1f, closingSound);
			}
		}

		/// <summary>
		/// Callback of the closing keyframe closing4.
		/// </summary>
		void StartSmokeEmission() {
			smokeEmission = true;
		}

		/// <summary>
		/// Callback of the final closing keyframe. It stops the smoke jets and starts the squeeze
		/// delay that gates level completion.
		/// </summary>
		void ClosingEnded() {
			smokeEmission = false;
			squeezeDelay.Set ();
		}

		/// <summary>
		/// Callback on reaching closing5: a smoke burst and a camera shake as the door slams.
		/// </summary>
		void DoorClose() {
			game.AllParticles.Smoke.Explode (position, 40, 1, Vector2.Zero, 1.5f, 1);
			game.Camera.Shake (40f, 0.5f);
		}

		/// <summary>
		/// Callback on reaching the destroyed keyframe.
		/// </summary>
		void DoorDamaged() {
			game.AllParticles.Smoke.Explode (position, 40, 1, Vector2.Zero, 1.5f, 1);
			game.Camera.Shake (40f, 0.5f);
		}

		/// <summary>
		/// Sets up a newly placed entrance in the OPENED state. initState only seeds the circuit
		/// node: the first Update switches it to match the door, so true becomes off while the door
		/// is open. destroyedState always starts off.
		/// </summary>
		public SequenceEntrance Initialize (GameSystem game, Vector2 position, SequenceEntranceScreen screen, string nextLevel, bool initState) {
			this.position = position;
			this.nextLevel = nextLevel;
			this.screen = screen;
			this.state = game.Circuit.State (initState);
            this.destroyedState = game.Circuit.State(false);
			this.screen = screen;
			animationState = SequenceEntranceAnimationState.OPENED;
			InitializeForLoad (game);

			return this;
		}
			
		/// <summary>
		/// Runs the per-frame logic. Pose-dependent positions come from tmpState as it was computed
		/// by the last Draw.
		/// </summary>
		public void Update () {
            if (saveAdhocCheckpoint)
            {
                this.game.Engine.Save.SaveCheckpoint(game, true);
                saveAdhocCheckpoint = false;
            }

            source.Update (position);
			// While OPENED, keep the idle sound looping and the sensor active. In any other state,
			// silence the source and take the sensor out of the physics references so no second
			// entry can trigger.
			if (animationState == SequenceEntranceAnimationState.OPENED) {
				if (idleSound != null && !source.IsPlaying (idleSound)) {
					source.PlaySound (idleSound);
				}
				if (!interactionBody.IsActive) {
					interactionBody.Activate ();
				}
			} else {
				if (source.IsPlaying ()) {
					source.Stop ();
				}	
				if (interactionBody.IsActive) {
					interactionBody.RemoveReferences ();
				}
			}
			// Completes the level once, after the closing animation has been cleared by Draw and
			// squeezeDelay reports finished.
			if (loadLevelOnAnimationEnd && (activeAnimation == null || activeAnimation.IsFinished) && squeezeDelay.IsFinished) {
				game.Engine.CellsEffect.RandomizeCells (game.Random);
				game.Engine.CellsEffect.FadeTo (1, 0.7f);
				game.Level.CompleteWithoutBeating (nextLevel);
				loadLevelOnAnimationEnd = false;
			}
			// Four jets from the outer wing pieces [3] and [4], aimed diagonally outward: -45° and
			// 45° on the left, -135° and 135° on the right.
			if (smokeEmission) {
				var psys = game.AllParticles;
				psys.PressurizedSmoke.AddParticle (position + tmpState.leftWing [3] + new Vector2 (16, -18), new Vector2 (6, -6), (float)-(Math.PI / 4), null);
				psys.PressurizedSmoke.AddParticle (position + tmpState.leftWing [4] + new Vector2 (16, 18), new Vector2 (6, 6), (float)(Math.PI / 4), null);
				psys.PressurizedSmoke.AddParticle (position + tmpState.rightWing [3] + new Vector2 (-16, -18), new Vector2 (-6, -6), (float)-(Math.PI * 3/4), null);
				psys.PressurizedSmoke.AddParticle (position + tmpState.rightWing [4] + new Vector2 (-16, 18), new Vector2 (-6, 6), (float)(Math.PI * 3/4), null);
			}

			// While any animation plays, emits dust puffs and a light camera shake on every fourth
			// physics frame (frames 0, 4, 8, ...), because frame & 3 is zero only there.
			if (activeAnimation != null && (game.Engine.CurrentPhysicsFrame & 0x3) == 0) {
				game.AllParticles.Smoke.Explode (position + tmpState.leftWing [3], 1, 0.25f, Vector2.Zero, new Color (0.2f, 0.2f, 0.2f), 1f, 1f);
				game.AllParticles.Smoke.Explode (position + tmpState.leftWing [4], 1, 0.25f, Vector2.Zero, new Color (0.2f, 0.2f, 0.2f), 1f, 1f);
				game.AllParticles.Smoke.Explode (position + tmpState.rightWing [3], 1, 0.25f, Vector2.Zero, new Color (0.2f, 0.2f, 0.2f), 1f, 1f);
				game.AllParticles.Smoke.Explode (position + tmpState.rightWing [4], 1, 0.25f, Vector2.Zero, new Color (0.2f, 0.2f, 0.2f), 1f, 1f);
				game.AllParticles.Smoke.Explode (position + tmpState.up [1], 1, 0.25f, Vector2.Zero, new Color (0.2f, 0.2f, 0.2f), 1f, 1f);
				game.AllParticles.Smoke.Explode (position + tmpState.down [1], 1, 0.25f, Vector2.Zero, new Color (0.2f, 0.2f, 0.2f), 1f, 1f);
				game.Camera.Shake (5f, 0.5f);
			}
			//Update the light after the animation has been computed by virtue of the draw event

			if (animationState != SequenceEntranceAnimationState.DESTROYED) { 
				screenLight1.Position = position + tmpState.down [0] + new Vector2 (-24, 42);
				screenLight2.Position = position + tmpState.down [2] + new Vector2 (24, 42);
			} else if (activeAnimation == null || activeAnimation.IsFinished) {
				if (monsterSqueezingIn.IsValid) {
					monsterSqueezingIn.Value.Unsqueeze ();
					monsterSqueezingIn = Handle<Monster>.NULL;
				}
			}

			// state is on exactly when the door is not OPENED. Example: CLOSED with state off
			// gives true != false, so SetState(1) runs. SetState is called only on a mismatch, not
			// every frame.
			if ((animationState != SequenceEntranceAnimationState.OPENED) != state.IsOn) {
				state.SetState(animationState == SequenceEntranceAnimationState.OPENED ? 0 : 1);
			}

			// destroyedState is on exactly when the door is DESTROYED, and is likewise written
			// only on a mismatch.
			if ((animationState == SequenceEntranceAnimationState.DESTROYED) != destroyedState.IsOn) {
				destroyedState.SetState(animationState == SequenceEntranceAnimationState.DESTROYED ? 1 : 0);
			}
		}

		/// <summary>
		/// Advancing the animation here ties its speed to the number of Draw calls and their scaled
		/// delta. With no animation playing, the static pose for animationState is used. This needs
		/// no blend because closing ends on closing6, which equals closed, and destroying ends on
		/// destroyed.
		/// </summary>
		public void Draw (BatchManager batches) {
			var state = tmpState;
			if (activeAnimation != null) {
				activeAnimation.Compute (game.Engine.scaledDeltaTimeTicks, tmpState);
				if (activeAnimation.IsFinished) {
					activeAnimation = null;
				}
			} else {
				switch (animationState) {
				case SequenceEntranceAnimationState.OPENED:
					state.Lerp (opened, opened, 0, false);
					break;
				case SequenceEntranceAnimationState.CLOSED:
					state.Lerp (closed, closed, 0, false);
					break;
				case SequenceEntranceAnimationState.DESTROYED:
					state.Lerp (destroyed, destroyed, 0, false);
					break;
				}
			}

			//backgrounds
			bg.Draw(position, Color.White);
			// col and blendFactor stay zero when illumination is 0, as in the opened and destroyed
			// poses, so the screen lights below run at their full 0.5 intensity.
			Color col = default(Color);
			float blendFactor = 0;
			if (state.illumination > 0) {
				// The QuickCos term of batches.time * 4 makes the glow pulse, scaling illumination
				// between 0.8 and 1.0 of its value.
				blendFactor = state.illumination * (0.8f + 0.2f * EngineMath.QuickCos (batches.time * 4));
				col = Color.Multiply(illuminationLight.color, blendFactor);
				// The glow for the background and the middle top and bottom pieces is drawn before
				// the base pieces, so those pieces cover it. The glow for the other pieces is
				// drawn after them further down.
				bgIllumination.Draw(position, col);
				upIllum.Draw(position + state.up[1], col);
				downIllum.Draw(position + state.down[1], col);
			}

			//Left and right doors

			leftWing3.Draw (position + state.leftWing [3], Color.White);
			// The outer wing pieces [3] and [4] are drawn first so that the inner pieces and the
			// top and bottom pieces overlap them.
			leftWing4.Draw (position + state.leftWing [4], Color.White);
			rightWing3.Draw (position + state.rightWing [3], Color.White);
			rightWing4.Draw (position + state.rightWing [4], Color.White);

			leftWing0.Draw (position + state.leftWing[0], Color.White);
			leftWing1.Draw (position + state.leftWing[1], Color.White);
			leftWing2.Draw (position + state.leftWing[2], Color.White);
			rightWing0.Draw(position + state.rightWing[0], Color.White);
			rightWing1.Draw(position + state.rightWing[1], Color.White);
			rightWing2.Draw(position + state.rightWing[2], Color.White);

			up.Draw(position + state.up[1], Color.White);
			upLeft.Draw(position + state.up[0], Color.White);
			upRight.Draw(position + state.up[2], Color.White);

			down.Draw(position + state.down[1], Color.White);
			downLeft.Draw(position + state.down[0], Color.White);
			downRight.Draw(position + state.down[2], Color.White);

			if (state.illumination > 0) {
				leftWing3Illum.Draw(position + state.leftWing[3], col);
				leftWing4Illum.Draw(position + state.leftWing[4], col);
				rightWing3Illum.Draw(position + state.rightWing[3], col);
				rightWing4Illum.Draw(position + state.rightWing[4], col);
				leftWing0Illum.Draw(position + state.leftWing[0], col);
				leftWing1Illum.Draw(position + state.leftWing[1], col);
				leftWing2Illum.Draw(position + state.leftWing[2], col);
				rightWing0Illum.Draw(position + state.rightWing[0], col);
				rightWing1Illum.Draw(position + state.rightWing[1], col);
				rightWing2Illum.Draw(position + state.rightWing[2], col);
				upLeftIllum.Draw(position + state.up[0], col);
				upRightIllum.Draw(position + state.up[2], col);
				downLeftIllum.Draw(position + state.down[0], col);
				downRightIllum.Draw(position + state.down[2], col);
				// The main light pulses together with the glow sprites.
				illuminationLight.intensity = blendFactor;
				game.Lighting.DrawLight (illuminationLight);
			}

			// The screens are hidden once the door is destroyed. When CLOSED the loading animation
			// is shown instead of the terminal. Frames advance every 4 physics frames (>> 2) for
			// the terminal and loading sprites and every 128 (>> 7) for the screen sprite.
			if (animationState != SequenceEntranceAnimationState.DESTROYED) {
				Vector2 screenPos = position + state.down [0] + new Vector2 (-38, 31);
				Vector2 padPos = position + state.down [2] + new Vector2 (10, 31);
				if (animationState == SequenceEntranceAnimationState.CLOSED) {
					seqLoadingSprite[game.Engine.CurrentPhysicsFrame >> 2].Draw(screenPos, Color.White);
				} else {
					terminalSprite[game.Engine.CurrentPhysicsFrame >> 2].Draw(screenPos, Color.White);
				}
				screenSprite[game.Engine.CurrentPhysicsFrame >> 7].Draw(padPos, Color.White);

				// The screen lights dim as the glow rises. Example: a blendFactor of 0.9 gives 0.5
				// * 0.1 = 0.05.
				screenLight1.intensity = 0.5f * (1 - blendFactor);
				screenLight2.intensity = 0.5f * (1 - blendFactor);

				game.Lighting.DrawLight (screenLight1);
				game.Lighting.DrawLight (screenLight2);
			}
		}
	}
		
}
