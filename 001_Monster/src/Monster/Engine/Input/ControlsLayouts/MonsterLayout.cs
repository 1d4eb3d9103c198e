/*
 * Maps monster input to PlayerControls. ProcessControls sets the shared action flags, then
 * branches by input type. On gamepad, movement comes from the move stick, and aim comes from the
 * smoothed tentacle stick eased through padGrabAim. On keyboard/mouse, both movement and aim come
 * from the look axis, and UpdateInFrame refreshes that aim outside ProcessControls. aimStick and
 * padGrabAim carry state across calls.
 */
using Microsoft.Xna.Framework;
using System;
using Monster.Common;

namespace Monster.Engine.Input.ControlsLayouts
{
	public class MonsterLayout : PlayerControlsLayout
	{
		public readonly KeyCombinationEntryVariants move, look, tentacle, grab, roar, offensive, defensive, interact, impersonation, switchMonster;

		private EngineSystem engine;
		private Vector2 aimStick;
		private readonly SweepVector2 padGrabAim;

		public MonsterLayout(EngineSystem engine, KeyCombinationManager manager) : base(manager)
		{
			this.engine = engine;

			Scheme = new KeyCombinationScheme(manager);

			move = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbMonsterMove, KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadMonsterMove, KeyPollMode.IS_PRESSED) 
			);

			look = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbMonsterLook, KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadMonsterLook, KeyPollMode.IS_PRESSED) 
			);

			roar = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbMonsterRoar, KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadMonsterRoar, KeyPollMode.IS_PRESSED) 
			);

			interact = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbMonsterInteract, KeyPollMode.IS_DOWN),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadMonsterInteract, KeyPollMode.IS_DOWN) 
			);

			offensive = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbMonsterOffensive, KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadMonsterOffensive, KeyPollMode.IS_PRESSED) 
			);

			defensive = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbMonsterDefensive, KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadMonsterDefensive, KeyPollMode.IS_PRESSED) 
			);

			impersonation = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbMonsterImpersonation, KeyPollMode.IS_DOWN),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadMonsterImpersonation, KeyPollMode.IS_DOWN) 
			);

			tentacle = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.KEYBOARD_AND_MOUSE, engine.Settings.controlsKbMonsterGrabTentacle, KeyPollMode.IS_PRESSED),
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadMonsterTentacle, KeyPollMode.IS_PRESSED) 
			);

			// grab has only a gamepad entry; on keyboard/mouse, interactionTrigger comes from
			// tentacle instead.
			grab = new KeyCombinationEntryVariants(
				ConnectConfig(InputType.GAMEPAD, engine.Settings.controlsGamepadMonsterGrab, KeyPollMode.IS_PRESSED) 
			);

			BuildCombinations();
			BuildCodeToStringCache();
			// padGrabAim starts at the zero vector.
			padGrabAim = new SweepVector2(engine, Vector2.Zero, 1);
		}

		public override void ProcessControls(PlayerControls controls)
		{
			if (controls.blockNonMenuKeys)
			{
				controls.ResetValuesToDefault();
				return;
			}

			// These flags are set the same way for both input types; the branch below sets
			// movement, aim, interaction and aimMode.
			controls.isMoving = move.IsTriggered;
			controls.isRotating = false;
			controls.isSwitching = false;
			controls.isDefaultAim = false;
			controls.isSneaking = false;
			controls.splitAction = false;
			controls.interactionSpecial = interact.IsTriggered;
			controls.impersonation = impersonation.IsTriggered;
			controls.offensiveAction = offensive.IsTriggered;
			controls.defensiveAction = defensive.IsTriggered;
			controls.utilityAction = roar.IsTriggered;

			if (input.IsInputType(InputType.GAMEPAD))
				ProcessGamepadControls(controls);
			else
				ProcessMouseKeyboardControls(controls);
		}

		private void ProcessGamepadControls(PlayerControls controls)
		{
			controls.interaction = tentacle.IsTriggered;
			controls.interactionTrigger = grab.IsTriggered;

			Vector2 move = this.move.Axis2D;

			// On gamepad, the tentacle entry's axis drives aim rather than look, and aimStick
			// holds the smoothed result between calls.
			PlayerControls.ProcessStickSmoothing(engine.Settings.controllerSmoothing.Value, tentacle.Axis2D, ref aimStick);

			controls.x = move.X;
			// Stick Y is flipped for movement, and flipped again for aim below.
			controls.y = -move.Y;

			
			Vector2 prevPadGrabAimValue = padGrabAim.target;
			padGrabAim.target = aimStick;
			// dist is the squared length of the change in aim target since the last call; it is
			// zeroed while the tentacle is not triggered.
			float dist = MathF.Pow((aimStick - prevPadGrabAimValue).Length(), 2);
				
			if (!controls.interaction)
				dist = 0;
				
			// dist, clamped to [0, 1], maps linearly onto a sweep speed from 0.5 to 1000. For
			// example, a change of 0.5 gives dist 0.25 and a speed of 0.5 + 0.25 × 999.5 ≈ 250.4,
			// while a change of length 1 or more gives 1000.
			padGrabAim.sweepSpeed = MathHelper.Lerp(0.5f, 1000, MathHelper.Clamp(dist, 0, 1));
			padGrabAim.ProcessLinearInUpdate();
				
			controls.aimX = padGrabAim.current.X;
			controls.aimY = -padGrabAim.current.Y;
			
			// When aim is exactly zero while impersonation is triggered, aimY is set to -0.1 so
			// the aim is not zero then.
			if (controls.aimX == 0 && controls.aimY == 0 && controls.impersonation)
				controls.aimY = -0.1f;
			
			controls.aimMode = ControllerAimMode.ATTACHED_AIM;
		}

		private void ProcessMouseKeyboardControls(PlayerControls controls)
		{
			// Clearing aimStick restarts gamepad smoothing from zero; padGrabAim keeps its state.
			aimStick = Vector2.Zero;
			controls.interactionTrigger = controls.interaction = tentacle.IsTriggered;
			controls.aimMode = ControllerAimMode.NONE;

			// The look axis feeds both movement and aim here.
			Vector2 vec = look.Axis2D;
			controls.x = vec.X;
			controls.y = vec.Y;
			controls.aimX = vec.X;
			controls.aimY = vec.Y;
		}

		/// <summary>
		/// Re-reads only the look axis on keyboard/mouse, leaving movement and flags as
		/// ProcessControls set them.
		/// </summary>
		public override void UpdateInFrame(PlayerControls controls)
		{
			// Typically not needed but necessary if we need extra-smooth aiming
			if (input.IsInputType(InputType.KEYBOARD_AND_MOUSE))
			{
				Vector2 vec = look.Axis2D;
				controls.aimX = vec.X;
				controls.aimY = vec.Y;
			}
		}

		protected override void BuildCombinations()
		{
			// Only actions listed in this array take part in the scheme.
			Scheme.Build(new KeyCombinationEntryVariants[] { move, look, roar, tentacle, grab, offensive, interact, defensive, impersonation });
		}
	}
}
