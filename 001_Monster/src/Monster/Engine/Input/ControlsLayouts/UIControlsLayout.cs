/*
 * Declares the fixed keyboard, mouse and gamepad bindings for menu navigation, confirming, backing
 * out, mouse clicks and the fullscreen toggle. Each action is a set of entry variants. An entry
 * names its input type, a pair of key codes in which GameKeyCode.None fills an unused second slot,
 * and a poll mode. The constructor builds every variant first, then registers all of them in the
 * scheme and builds the code-to-string cache.
 */
using Microsoft.Xna.Framework.Input;

namespace Monster.Engine.Input.ControlsLayouts {
	public class UIControlsLayout : ControlsLayout {
		public readonly KeyCombinationEntryVariants uiExit;
		public readonly KeyCombinationEntryVariants uiBack;
		public readonly KeyCombinationEntryVariants uiUp;
		public readonly KeyCombinationEntryVariants uiDown;
		public readonly KeyCombinationEntryVariants uiLeft;
		public readonly KeyCombinationEntryVariants uiRight;
		public readonly KeyCombinationEntryVariants uiAction;
		public readonly KeyCombinationEntryVariants mouseClick;
		public readonly KeyCombinationEntryVariants altMouseClick;
		public readonly KeyCombinationEntryVariants fullScreenToggle;

		public UIControlsLayout(KeyCombinationManager manager) : base(manager) {
			// Assigned first because BuildCombinations passes the variants to Scheme.Build.
			Scheme = new KeyCombinationScheme(manager);

			// Exit accepts both Start and Back on a gamepad, while uiBack below uses a single
			// platform back button, so Escape on a keyboard matches both actions.
			uiExit = new(
				new KeyCombinationEntry[] {
					// ESC to escape
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.Escape, GameKeyCode.None), KeyPollMode.IS_DOWN),
					// START to escape
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.PadStart, GameKeyCode.None), KeyPollMode.IS_DOWN),
					// BACK (SELECT) to escape
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.PadBack, GameKeyCode.None), KeyPollMode.IS_DOWN)
				}
			);

			// Takes the gamepad button from the static GameInput.platformGamepadBack instead of
			// naming a pad key directly.
			uiBack = new(
				new KeyCombinationEntry[] {
					// ESC to escape
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.Escape, GameKeyCode.None), KeyPollMode.IS_DOWN),
					// platform-specific back button to escape
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameInput.platformGamepadBack, GameKeyCode.None), KeyPollMode.IS_DOWN)
				}
			);

			// Directional entries poll IS_PRESSED, unlike the IS_DOWN used for exit, back and
			// action. Each direction listens to the D-pad and both thumbsticks as well as the
			// arrow key.
			uiUp = new(
				new KeyCombinationEntry[] {
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.Up, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.DPadUp, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.LeftThumbstickUp, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.RightThumbstickUp, GameKeyCode.None), KeyPollMode.IS_PRESSED)
				}
			);

			uiDown = new(
				new KeyCombinationEntry[] {
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.Down, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.DPadDown, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.LeftThumbstickDown, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.RightThumbstickDown, GameKeyCode.None), KeyPollMode.IS_PRESSED)
				}
			);

			uiLeft = new(
				new KeyCombinationEntry[] {
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.Left, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.DPadLeft, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.LeftThumbstickLeft, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.RightThumbstickLeft, GameKeyCode.None), KeyPollMode.IS_PRESSED)
				}
			);

			uiRight = new(
				new KeyCombinationEntry[] {
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.Right, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.DPadRight, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.LeftThumbstickRight, GameKeyCode.None), KeyPollMode.IS_PRESSED),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameKeyCode.RightThumbstickRight, GameKeyCode.None), KeyPollMode.IS_PRESSED)
				}
			);

			// Enter and Space are two separate single-key entries, so either one alone confirms.
			uiAction = new(
				new KeyCombinationEntry[] {
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.Enter, GameKeyCode.None), KeyPollMode.IS_DOWN),
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.Space, GameKeyCode.None), KeyPollMode.IS_DOWN),
					new KeyCombinationEntry(InputType.GAMEPAD, new(GameInput.platformGamepadExecute, GameKeyCode.None), KeyPollMode.IS_DOWN)
				}
			);

			// mouseClick and altMouseClick each hold a single mouse-button entry and have no
			// gamepad variant.
			mouseClick = new(
				new KeyCombinationEntry[] {
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.LeftMouseButton, GameKeyCode.None), KeyPollMode.IS_PRESSED)
				}
			);

			altMouseClick = new(
				new KeyCombinationEntry[] {
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.RightMouseButton, GameKeyCode.None), KeyPollMode.IS_PRESSED)
				}
			);

			// Both key slots are used here, an Alt key together with Enter, so left and right Alt
			// each need their own entry.
			fullScreenToggle = new(
				new KeyCombinationEntry[] {
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.LeftAlt, GameKeyCode.Enter), KeyPollMode.IS_DOWN),
					new KeyCombinationEntry(InputType.KEYBOARD_AND_MOUSE, new(GameKeyCode.RightAlt, GameKeyCode.Enter), KeyPollMode.IS_DOWN)
				}
			);

			// Must run after every field is assigned, because BuildCombinations reads all of them.
			// The fields are readonly, so they can only be set in this constructor.
			BuildCombinations();
			BuildCodeToStringCache();
		}

		protected override void BuildCombinations() {
			// Each field declared above is registered here, so a new binding field must also be
			// added to this array.
			Scheme.Build(new KeyCombinationEntryVariants[] {
				uiExit,
				uiBack,
				uiLeft,
				uiRight,
				uiUp,
				uiDown,
				uiAction,
				mouseClick,
				altMouseClick,
				fullScreenToggle
			});
		}
	}
}
