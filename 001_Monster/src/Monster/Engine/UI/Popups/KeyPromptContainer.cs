/*
 * Popup that asks the player to press a key or gamepad combination and captures what they press.
 * SetPopup prepares the captions for the input device and resets the capture, and each Update then
 * advances a small state machine through GameInput.ProbeCombination. INIT waits for a probe that
 * returns false, WAITING_FOR_INPUT waits for one that returns true, CAPTURING keeps collecting
 * while probes return true, and FINISHED follows the first false probe after that. The UI exit
 * action sets INTERRUPTED at any point, which freezes further updates; OnDraw shows the captured
 * keys as glyphs under the labels.
 */
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.Menu.Layouts;

using Microsoft.Xna.Framework;
using Monster.Engine;

namespace Monster.Engine.UI.Popups
{
    public class KeyPromptContainer : UIContainer
    {
        private readonly KeyPopupLabel label;
        private readonly KeyPopupLabel actionLabel;

        private InputType inputType;
        
        /// <summary>
        /// Readable from outside but changed only by SetPopup and Update.
        /// </summary>
        public KeyPromptState State { get; private set; }

        /// <summary>
        /// Glyph rendering of the combination captured so far, rebuilt whenever the key count
        /// changes.
        /// </summary>
        private readonly GlyphedString keyString;
        private KeyCombinationValue keyCombination;
        
        public KeyCombinationValue KeyCombination => keyCombination;

        public KeyPromptContainer(UIManager manager) : base(manager)
        {
            IsClipping = true;
            keyString = new GlyphedString(manager.Engine, 4);
            Layout = new Centered(this, 10, 0);
            
            label =  AddChild(new KeyPopupLabel(manager, LocToken.EMPTY, KeyPopupLabelType.MAIN_LABEL));
            actionLabel = AddChild(new KeyPopupLabel(manager, LocToken.EMPTY, KeyPopupLabelType.ACTION_LABEL));
        }

        public void SetPopup(LocToken action, InputType inputType, ControllerVendorCode controllerVendor)
        {
            actionLabel.CaptionID = action;
            // Restarts the state machine, so a new prompt also clears an earlier FINISHED or
            // INTERRUPTED result.
            State = KeyPromptState.INIT;

            // Gamepad input picks a vendor-specific prompt; unknown vendors fall back to the Xbox
            // prompt, and input without the gamepad flag gets the keyboard prompt.
            if (inputType.HasFlag(InputType.GAMEPAD))
            {
                switch (controllerVendor)
                {
                    case ControllerVendorCode.XBOX:
                    {
                        label.CaptionID = UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_XBOX;
                        break;
                    }
                    case ControllerVendorCode.NINTENDO:
                    {
                        label.CaptionID = UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_NINTENDO;
                        break;
                    }
                    case ControllerVendorCode.NINTENDO_SWITCH:
                    {
                        label.CaptionID = UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_NSWITCH;
                        break;
                    }
                    case ControllerVendorCode.NINTENDO_SWITCH_PRO:
                    {
                        label.CaptionID = UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_NSPRO;
                        break;
                    }
                    case ControllerVendorCode.PLAYSTATION:
                    {
                        label.CaptionID = UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_PS;
                        break;
                    }
                    default:
                    {
                        label.CaptionID = UILocalization.MENU_OPTIONS_GAMEPAD_PROMPT_XBOX;
                        break;
                    }
                }
            }
            else
            {
                label.CaptionID = UILocalization.MENU_OPTIONS_KEY_PROMPT;
            }
            
            // Clears both the stored combination and its glyphs so nothing from the previous
            // prompt is shown.
            keyCombination = default;
            keyString.Begin(manager.Engine.Localization.DefaultFont);

            this.inputType = inputType;
            SetLayoutDirty();
        }

        public override void SetStylesheet(Stylesheet stylesheet)
        {
            base.SetStylesheet(stylesheet);
            Style = stylesheet.GetStyle("popup_overlay", manager.context);
        }

        public override void Update(InputState input)
        {
            // Once interrupted the container stops updating entirely, including the base update of
            // its children, until SetPopup resets it.
            if (State == KeyPromptState.INTERRUPTED)
            {
                return;
            }
            
            base.Update(input);
            
            GameInput gameInput = manager.Engine.Input;

            // Checked before the state switch, so the exit action cancels the prompt even in the
            // middle of a capture.
            if (manager.layout.uiExit.IsTriggered)
            {
                State = KeyPromptState.INTERRUPTED;
                return;
            }

            switch (State)
            {
                case KeyPromptState.INIT:
                {
                    // Capture does not start until a probe returns false; whatever was collected
                    // during INIT is then thrown away, so input already present when the prompt
                    // opened is not recorded.
                    if (!GameInput.ProbeCombination(ref keyCombination, inputType))
                    {
                        State = KeyPromptState.WAITING_FOR_INPUT;
                        keyCombination = default;
                    }

                    break;
                }
                default:
                {
                    // Count before probing, compared afterwards to redraw the glyphs only when the
                    // probe added keys.
                    byte keyCount = keyCombination.count;
                    
                    if (GameInput.ProbeCombination(ref keyCombination, inputType))
                    {
                        State = KeyPromptState.CAPTURING;
                        
                        if (keyCount != keyCombination.count)
                        {
                            keyString.Begin(manager.Engine.Localization.DefaultFont);
                            keyCombination.AppendToGlyphedString(keyString);
                        }
                    }
                    else
                    {
                        // A false probe while still waiting keeps waiting; a false probe after
                        // capturing has begun ends the capture with the collected combination.
                        if (State != KeyPromptState.WAITING_FOR_INPUT)
                        {
                            State = KeyPromptState.FINISHED;
                        }
                    }
                    break;
                }
            }
        }

        public override void OnDraw(BatchManager batches)
        {
            base.OnDraw(batches);
            
            // Centres the glyph string horizontally and places it 22 pixels below the vertical
            // middle: with a client width of 400 and a measured width of 120, x = left + (400 -
            // 120) * 0.5 = left + 140. Rounding keeps glyphs on whole pixels.
            Vector2 stringPos = new Vector2(
                absoluteClientRect.X + (absoluteClientRect.Width - keyString.Measurement.X) * 0.5f,
                absoluteClientRect.Y + absoluteClientRect.Height * 0.5f + 22f
                ).ReturnRound();
            keyString.DrawFrame(batches, stringPos, Color.White, 1ul);
        }
    }
}
