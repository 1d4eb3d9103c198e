/*
 * Maps input for a human-controlled character to PlayerControls. Each action pairs a
 * keyboard/mouse entry at index 0 with a gamepad entry at index 1. The four move actions take
 * their gamepad side from ConfigureMovement, driven by the controlsGamepadHumanMoveClimb setting,
 * rather than from their own settings. ProcessControls writes movement, aim and action flags on
 * each call and keeps the smoothed gamepad aim in aimStick between calls.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine.Configuration;

namespace Monster.Engine.Input.ControlsLayouts
{
	public class ImpersonationLayout : PlayerControlsLayout
	{
		private const int gamepadIndex = 1;

		public readonly KeyCombinationEntryVariants moveLeft, moveRight, moveUp, moveDown, look, run, interact, offensive, defensive, endHuman;

		private EngineSystem engine;
		private Vector2 aimStick;

		public ImpersonationLayout(EngineSystem engine, KeyCombinationManager manager) : base(manager)
		{
			this.engine = engine;

			Scheme = new KeyCombinationScheme(manager);

			moveLeft = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanMoveLeft,  KeyPollMode.IS_PRESSED),
				new KeyCombinationEntry(InputType.GAMEPAD, new KeyCombinationValue(), KeyPollMode.IS_PRESSED)
			);

			moveRight = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanMoveRight, KeyPollMode.IS_PRESSED),
				new KeyCombinationEntry(InputType.GAMEPAD, new KeyCombinationValue(), KeyPollMode.IS_PRESSED)
			);

			moveUp = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanMoveUp, KeyPollMode.IS_PRESSED),
				new KeyCombinationEntry(InputType.GAMEPAD, new KeyCombinationValue(), KeyPollMode.IS_PRESSED)
			);

			moveDown = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanMoveDown, KeyPollMode.IS_PRESSED),
				new KeyCombinationEntry(InputType.GAMEPAD, new KeyCombinationValue(), KeyPollMode.IS_PRESSED)
			);

			// Registered before the initial ConfigureMovement call below; on change it rewrites
			// the gamepad movement bindings in place and flags a rebuild so that Scheme.Build
			// picks them up.
			ConnectConfig(engine.Settings.controlsGamepadHumanMoveClimb, (ConfigurationField<KeyCombinationValue> field) =>
			{
				GameKeyCode padCode = field.Value.key0;
				ConfigureMovement(padCode);
				MustRebuild = true;
			});

			// Must follow the four move assignments, since ConfigureMovement writes into their
			// entries[1].
			ConfigureMovement(engine.Settings.controlsGamepadHumanMoveClimb.Value.key0);

			run = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanRun, KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadHumanRun, KeyPollMode.IS_PRESSED) 
			);

			look = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanLook, KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadHumanLook, KeyPollMode.IS_PRESSED)
			);

			interact = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanInteract, KeyPollMode.IS_DOWN),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadHumanInteract,  KeyPollMode.IS_DOWN) 
			);

			offensive = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanOffensive,  KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadHumanOffensive, KeyPollMode.IS_PRESSED) 
			);

			defensive = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanDefensive, KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadHumanDefensive, KeyPollMode.IS_PRESSED) 
			);

			endHuman = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbHumanEndImpersonation, KeyPollMode.IS_DOWN),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadHumanEndImpersonation, KeyPollMode.IS_DOWN) 
			);

			// The scheme is built and the name cache filled only after every public entry field is
			// assigned, because BuildCodeToStringCache reads those fields by reflection.
			BuildCombinations();
			BuildCodeToStringCache();
		}

		/// <summary>
		/// Writes each move action's gamepad entry (entries[1]) as a single-key combination.
		/// DPadMove selects the D-pad and LeftStickMove the left stick, while any other code, None
		/// included, falls through to the right stick.
		/// </summary>
		private void ConfigureMovement(GameKeyCode newConfig)
		{
			if (newConfig == GameKeyCode.DPadMove)
			{
				moveLeft.entries[1].combination = new KeyCombinationValue(GameKeyCode.DPadLeft, GameKeyCode.None);
				moveRight.entries[1].combination = new KeyCombinationValue(GameKeyCode.DPadRight, GameKeyCode.None);
				moveUp.entries[1].combination = new KeyCombinationValue(GameKeyCode.DPadUp, GameKeyCode.None);
				moveDown.entries[1].combination = new KeyCombinationValue(GameKeyCode.DPadDown, GameKeyCode.None);
			}
			else if (newConfig == GameKeyCode.LeftStickMove)
			{
				moveLeft.entries[1].combination = new KeyCombinationValue(GameKeyCode.LeftThumbstickLeft, GameKeyCode.None);
				moveRight.entries[1].combination = new KeyCombinationValue(GameKeyCode.LeftThumbstickRight, GameKeyCode.None);
				moveUp.entries[1].combination = new KeyCombinationValue(GameKeyCode.LeftThumbstickUp, GameKeyCode.None);
				moveDown.entries[1].combination = new KeyCombinationValue(GameKeyCode.LeftThumbstickDown, GameKeyCode.None);
			}
			else
			{
				moveLeft.entries[1].combination = new KeyCombinationValue(GameKeyCode.RightThumbstickLeft, GameKeyCode.None);
				moveRight.entries[1].combination = new KeyCombinationValue(GameKeyCode.RightThumbstickRight, GameKeyCode.None);
				moveUp.entries[1].combination = new KeyCombinationValue(GameKeyCode.RightThumbstickUp, GameKeyCode.None);
				moveDown.entries[1].combination = new KeyCombinationValue(GameKeyCode.RightThumbstickDown, GameKeyCode.None);
			}
		}

		public override void ProcessControls(PlayerControls controls)
		{
			// While non-menu keys are blocked, controls are reset and no layout state changes, so
			// aimStick keeps its last smoothed value.
			if (controls.blockNonMenuKeys)
			{
				controls.ResetValuesToDefault();
				return;
			}

			bool isGamepad = input.IsInputType(InputType.GAMEPAD);
			// Horizontal movement is digital: right alone gives 1, left alone gives -1, and both
			// together give 0. Vertical movement uses the X component of each entry's Axis2D
			// instead, so it can be fractional.
			float x = (moveRight.IsTriggered ? 1 : 0) + (moveLeft.IsTriggered ? -1 : 0);
			float y = moveDown.Axis2D.X - moveUp.Axis2D.X;
			// The clamp bound is the larger component magnitude; for example, x = 1 and y = 0.5
			// pass 1.
			Vector2 move = new Vector2(x, y).Clamp((float)Math.Max(Math.Abs(x), Math.Abs(y)));

			controls.aimMode = isGamepad ? ControllerAimMode.ATTACHED_AIM : ControllerAimMode.ATTACHED_MOVEMENT;
			controls.x = move.X;
			controls.y = move.Y;

			if (isGamepad)
			{
				// Smooths the look stick into aimStick using the controllerSmoothing setting;
				// aimStick is passed by ref, so the helper can carry its value across frames.
				PlayerControls.ProcessStickSmoothing(engine.Settings.controllerSmoothing.Value, look.Axis2D, ref aimStick);

				// Inside the 0.05 dead zone on both axes, aim falls back to a horizontal offset of
				// 0.2. It points toward horizontal movement when that exceeds 0.05, and otherwise
				// keeps the sign of the previous aimX. A previous aimX of 0 yields -0.2.
				if (Math.Abs(aimStick.Y) < 0.05f && Math.Abs(aimStick.X) < 0.05f)
				{
					if (Math.Abs(controls.x) > 0.05f)
						controls.aimX = Math.Sign(controls.x) * 0.2f;
					else
						controls.aimX = controls.aimX > 0 ? 0.2f : -0.2f;

					controls.aimY = 0;
					controls.isDefaultAim = true;
				}
				else
				{
					controls.aimX = aimStick.X;
					// Stick Y is negated for aimY, unlike the keyboard/mouse branch, which copies
					// look.Axis2D unchanged.
					controls.aimY = -aimStick.Y;
					controls.isDefaultAim = false;
				}
			}
			else
			{
				// Clearing aimStick makes smoothing restart from zero when the gamepad becomes
				// active again.
				aimStick = Vector2.Zero;

				Vector2 vec = look.Axis2D;
				controls.aimX = vec.X;
				controls.aimY = vec.Y;
				controls.isDefaultAim = false;
			}

			controls.isMoving = !(move.LengthSquared() == 0f);
			controls.isRunning = run.IsTriggered;
			// interact polls with IS_DOWN, as set in the constructor, and feeds both interaction
			// flags.
			controls.interaction = controls.interactionSpecial = interact.IsTriggered;
			controls.offensiveAction = offensive.IsTriggered;
			controls.defensiveAction = defensive.IsTriggered;
			controls.utilityAction = false;
			controls.impersonation = endHuman.IsTriggered;
		}

		/// <summary>
		/// Does nothing; all the work happens in ProcessControls.
		/// </summary>
		public override void UpdateInFrame(PlayerControls controls) { }

		protected override void BuildCombinations()
		{
			// Only actions listed in this array take part in the scheme, so a new action must be
			// added here too.
			Scheme.Build(new KeyCombinationEntryVariants[] { moveLeft, moveRight, moveUp, moveDown, look, run, interact, offensive, defensive, endHuman });
		}
	}
}
