/*
 * Keeps per-frame snapshots of keyboard, mouse and gamepad state and answers binding queries
 * against them, turning each GameKeyCode into a pressed flag and an axis value. UpdateInFrame
 * polls the mouse and converts its pixel position into a height-normalised coordinate.
 * UpdateInPhysicsFrame then polls the keyboard and pads, refreshes which pads count as connected,
 * copies the mouse buttons out of the stored mouse state and advances any running vibration.
 * GetAxisValue and IsCombinationPressed read only those snapshots, and each gamepad lookup records
 * which pad was used last, which PlayVibration and vendor detection rely on. The static probe
 * methods poll devices directly and fill shared buffers used to build new key combinations.
 */
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monster.Engine.Configuration;
using Monster.Graphics;

namespace Monster.Engine.Input
{
    /// <summary>
    /// Construct with the engine, call InitMouse once the window exists, call both update methods
    /// every frame, and call RemoveListeners before dropping the instance, because InitMouse
    /// subscribes to a settings event.
    /// </summary>
    public class GameInput
    {
        /// <summary>
        /// Every per-pad array below is sized from this, and every pad loop visits all slots
        /// whether or not a pad is present.
        /// </summary>
        public static readonly int maxGamepads = GamePad.MaximumGamePadCount;

        /// <summary>
        /// Changed only through SetTypeUsed, which ignores NONE, so the last real device stays
        /// recorded; it starts as GAMEPAD.
        /// </summary>
        private InputType lastUsedType = InputType.GAMEPAD;
        /// <summary>
        /// Vendor reported by GamepadVendor: either forced by the controllerVendor setting or taken
        /// from the cached identity of lastUsedGamepad.
        /// </summary>
        private ControllerVendorCode detectedGamepad;
        /// <summary>
        /// Identity cache per pad slot, written when a slot is connected now but its previous
        /// connection flag was false.
        /// </summary>
        private readonly ControllerVendorCode[] detectedGamepads = new ControllerVendorCode[maxGamepads];

        public static readonly GameKeyCode platformGamepadExecute = GameKeyCode.PadA;
        public static readonly GameKeyCode platformGamepadBack = GameKeyCode.PadB;

        private readonly EngineSystem engine;
        /// <summary>
        /// Window centre in window pixels, refreshed each UpdateInFrame; in captured mode the
        /// cursor is warped back here after every read.
        /// </summary>
        private int mouseMidX, mouseMidY, connectedGamepads;
        /// <summary>
        /// Render resolution and its halves, refreshed by UpdateInFrame; halfPixelH is the pixel
        /// length of one normalised mouse unit.
        /// </summary>
        private int pixelW, pixelH, halfPixelW, halfPixelH;
        /// <summary>
        /// Render width over height, used as the horizontal clamp of the normalised mouse position.
        /// For example, 640x360 gives about 1.778, so X stays within plus or minus 1.778 while Y
        /// stays within plus or minus 1.
        /// </summary>
        private float ratio = 1f;
        /// <summary>
        /// Index of the last pad seen pressing an input, or -1 when there is none. It is written by
        /// the gamepad lookups and DetectGamepadVendor, and PlayVibration reads it.
        /// </summary>
        private int lastUsedGamepad = -1;
        /// <summary>
        /// Cursor position in window pixels, remembered while the mouse is not captured, so
        /// switching back to REAL_POSITION puts the cursor where the user left it.
        /// </summary>
        private Point nonCaptureModePosition;
        /// <summary>
        /// Mode applied on the previous UpdateInFrame. Comparing against it lets the cursor be
        /// warped only on the frame the mode changes, and starting equal to mouseCaptureMode avoids
        /// a warp on the first frame.
        /// </summary>
        private MouseCaptureMode lastRenderedCaptureMode = MouseCaptureMode.CAPTURED;
        /// <summary>
        /// Mouse movement during the last UpdateInFrame, in normalised units; MouseMove reports
        /// pressed only when this is non-zero.
        /// </summary>
        private Vector2 normalizedMouseDelta;
        /// <summary>
        /// Mouse position where 0 is the window centre and 1 is half the window height, with Y
        /// growing downward as window pixels do.
        /// </summary>
        private Vector2 normalizedMousePosition;

        private readonly VibrationSweep vibration;

        public KeyboardState keyboardState;
        public MouseState mouseState;
        /// <summary>
        /// One snapshot per slot, filled in UpdateInPhysicsFrame. Every lookup reads these instead
        /// of polling, so a whole physics step sees one consistent state.
        /// </summary>
        public readonly GamePadState[] gamePadState = new GamePadState[maxGamepads];
        /// <summary>
        /// Left, middle, right, X1 and X2 in that order, copied from mouseState; GetAxisValue
        /// indexes it by the mouse code's offset past _MOUSE.
        /// </summary>
        private readonly bool[] mouseButtons = new bool[5];
        /// <summary>
        /// True when the slot is connected this frame and, unless the paired test is bypassed,
        /// paired on the platform; every lookup skips slots marked false. DetectGamepadVendor reads
        /// these flags before they are rewritten, so it sees the previous frame's values.
        /// </summary>
        private readonly bool[] isGamepadConnected = new bool[maxGamepads];
        private Rectangle windowSize;
        /// <summary>
        /// Requested mode; UpdateInFrame can override it with REAL_POSITION for a single call
        /// without changing this field.
        /// </summary>
        public MouseCaptureMode mouseCaptureMode = MouseCaptureMode.CAPTURED;
        /// <summary>
        /// When false, both update methods blank their state, so every binding reads as released.
        /// </summary>
        public bool isMouseCaptured = true;

        public GameInput(EngineSystem engine)
        {
            this.engine = engine;
            // The sweep player is created once and reused; PlayVibration starts it, and
            // UpdateInPhysicsFrame advances it.
            this.vibration = new VibrationSweep(engine);            
        }
       
        /// <summary>
        /// Polls every slot directly rather than the snapshots, and returns the lowest-index
        /// connected pad holding the given face button, or -1. PadB, PadX and PadY test their own
        /// buttons; any other code, PadA included, tests A.
        /// </summary>
        public static int ProbePlayerGamepad(GameKeyCode button)
        {
            Buttons buttonTest = Buttons.A;
            switch (button)
            {
                case GameKeyCode.PadB:
                    buttonTest = Buttons.B;
                    break;
                case GameKeyCode.PadX:
                    buttonTest = Buttons.X;
                    break;
                case GameKeyCode.PadY:
                    buttonTest = Buttons.Y;
                    break;
            }

            // The lowest index wins because the loop returns at the first match.
            for (int i = 0; i < maxGamepads; i++)
            {
                GamePadState state = GamePad.GetState(i);
                if (state.IsConnected && state.IsButtonDown(buttonTest))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Centres the real cursor and resets the normalised position to the centre, then
        /// subscribes to vendor setting changes. Each call adds one more subscription, so each call
        /// is paired with a RemoveListeners call.
        /// </summary>
        public void InitMouse()
        {
            windowSize = engine.Window.ClientBounds;
            normalizedMousePosition = new Vector2(0f, 0f);
            int centerX = windowSize.Width / 2, centerY = windowSize.Height / 2;
            nonCaptureModePosition = new Point(centerX, centerY);
            Mouse.SetPosition(centerX, centerY);

            engine.Settings.controllerVendor.OnChanged += ControllerVendor_OnChanged;
        }

        public void RemoveListeners()
        {
            engine.Settings.controllerVendor.OnChanged -= ControllerVendor_OnChanged;
        }

        /// <summary>
        /// A value of -1 means automatic detection and leaves the current vendor unchanged until
        /// the next DetectGamepad. Any other value is clamped to 0..4 before the cast, so 7, for
        /// example, becomes vendor 4.
        /// </summary>
        private void ControllerVendor_OnChanged(ConfigurationField<int> field)
        {
            if (engine.Settings.controllerVendor.Value != -1)
                detectedGamepad = (ControllerVendorCode)EngineMath.Clamp(engine.Settings.controllerVendor.Value, 0, 4);
        }

        /// <summary>
        /// Must run after gamePadState has been refreshed. It resolves the vendor first, while
        /// isGamepadConnected still holds last frame's flags, then rewrites those flags and
        /// recounts the connected pads.
        /// </summary>
        private void DetectGamepad(bool bypassPairedTest)
        {
            if (engine.Settings.controllerVendor.Value == -1)
                DetectGamepadVendor(ref detectedGamepad);
            else
                detectedGamepad = (ControllerVendorCode)engine.Settings.controllerVendor.Value;

            connectedGamepads = 0;
            var platformAPI = engine.platform;
            for (int i = 0; i < maxGamepads; i++)
            {
                var pad = gamePadState[i];
                // A pad counts only if the library reports it connected and, unless
                // bypassPairedTest is set, the platform reports it paired; unpaired pads are then
                // ignored by every lookup.
                bool connected = pad.IsConnected && (bypassPairedTest || platformAPI.IsGamepadPaired(i));
                isGamepadConnected[i] = connected;
                if (connected)
                    ++connectedGamepads;
            }
        }

        public int ConnectedGamepads => connectedGamepads;

        /// <summary>
        /// Compares each slot's current connection with last frame's flag. A newly connected slot
        /// is identified, cached and made lastUsedGamepad, so plugging in a pad switches the
        /// reported vendor to it. If no pad has been used, the ref argument keeps its value.
        /// </summary>
        private void DetectGamepadVendor(ref ControllerVendorCode newDetectedGamepad)
        {
            // Dropping a disconnected last-used pad keeps the lookup below from returning that
            // pad's identity and stops PlayVibration from targeting it.
            if (lastUsedGamepad >= 0 && !gamePadState[lastUsedGamepad].IsConnected)
                lastUsedGamepad = -1;

            for (int i = 0; i < maxGamepads; i++)
            {
                // DetectGamepad is called right after gamePadState is updated so we can use
                // dirty checking on it to save memory and computation cycles
                bool connected = gamePadState[i].IsConnected;
                // Identification happens only when the slot is now connected and its flag was
                // false; a disconnect leaves the cached identity in place.
                if (connected != isGamepadConnected[i])
                {
                    if (connected)
                    {
                        detectedGamepads[i] = GamepadIdentification.IdentifyGamepad(i);
                        lastUsedGamepad = i;
                    }
                }
            }

            if (lastUsedGamepad >= 0)
                newDetectedGamepad = detectedGamepads[lastUsedGamepad];
        }

        /// <summary>
        /// Inlined because it may be called for every input event. NONE is ignored so that an
        /// unrecognised code does not erase the last real device.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetTypeUsed(InputType type)
        {
            if (type != InputType.NONE)
                lastUsedType = type;
        }

        public InputType UsedInputType => lastUsedType;

        /// <summary>
        /// A bit test, so a combined flag value matches if any of its devices was the last used.
        /// </summary>
        public bool IsInputType(InputType type)
        {
            return (lastUsedType & type) != 0;
        }

        /// <summary>
        /// Moves the normalised position back to the window centre; the real cursor is not moved.
        /// </summary>
        public void ResetMousePosition()
        {
            normalizedMousePosition.X = 0f;
            normalizedMousePosition.Y = 0f;
        }

        public Vector2 NormalizedMousePosition => normalizedMousePosition;

        /// <summary>
        /// Converts the normalised position to render pixels: X is scaled by half the height and
        /// shifted by half the width, and Y is shifted by one unit then scaled. With 640x360 and a
        /// position of (0.278, 0), this gives (370, 180).
        /// </summary>
        public Vector2 ScreenMousePosition => new Vector2(normalizedMousePosition.X * halfPixelH + halfPixelW, (normalizedMousePosition.Y + 1f) * halfPixelH);

        /// <summary>
        /// Maps a touch in window pixels to the render resolution the same way as the mouse:
        /// scaled by height, centred horizontally.
        /// </summary>
        public Vector2 ConvertTouchPositionToNativeResolution(Vector2 position)
        {
            Rectangle window = engine.Window.ClientBounds;
            // Window pixels are scaled to render pixels by the height ratio. A window height of
            // 720 and render height of 360 give 0.5, so a touch at (740, 100) in a 1280-wide
            // window maps to (370, 50), matching ScreenMousePosition for the same cursor.
            float scale = (float)engine.PixelHeight / window.Height;
            return new Vector2((position.X - window.Width * 0.5f) * scale + engine.PixelWidth * 0.5f, position.Y * scale);
        }

        public Vector2 GetWorldMousePosition(Camera camera)
        {            
            // Offsets the camera centre by the normalised position in render pixels without
            // flipping Y, so moving the mouse downward gives a larger Y.
            return camera.CenterPosition + new Vector2(normalizedMousePosition.X * halfPixelH, normalizedMousePosition.Y * halfPixelH);
        }

        public static InputType GetKeyCodeInputType(GameKeyCode code)
        {
            // The mask bits select the device. Codes with no mask bits are keyboard Keys values,
            // and within the analog group MouseMove is the only mouse code. Unrecognised groups
            // give NONE, which SetTypeUsed ignores.
            switch (code & GameKeyCode._MASK)
            {
                case GameKeyCode.None: return InputType.KEYBOARD;
                case GameKeyCode._MOUSE: return InputType.MOUSE;
                case GameKeyCode._GAMEPAD: return InputType.GAMEPAD;
                case GameKeyCode._ANALOG2D:
                    if (code == GameKeyCode.MouseMove)
                        return InputType.MOUSE;
                    return InputType.GAMEPAD;
            }

            return InputType.NONE;
        }

        public ControllerVendorCode GamepadVendor => detectedGamepad;

        /// <summary>
        /// True only when every supplied code is pressed; code1 is always evaluated, even when it
        /// is None. Because &amp;= does not short-circuit, every code is evaluated, so gamepad
        /// codes still update lastUsedGamepad even after an earlier code failed. The axis values go
        /// into a scratch vector and are discarded.
        /// </summary>
        public bool IsCombinationPressed(GameKeyCode code1, GameKeyCode code2 = GameKeyCode.None, GameKeyCode code3 = GameKeyCode.None, GameKeyCode code4 = GameKeyCode.None)
        {
            Vector2 axis2d = Vector2.Zero;
            bool isPressed = GetAxisValue(code1, ref axis2d);
            if (code2 != GameKeyCode.None)
                isPressed &= GetAxisValue(code2, ref axis2d);
            if (code3 != GameKeyCode.None)
                isPressed &= GetAxisValue(code3, ref axis2d);
            if (code4 != GameKeyCode.None)
                isPressed &= GetAxisValue(code4, ref axis2d);

            return isPressed;
        }

        /// <summary>
        /// Dispatches on the code's group and writes the axis. Keyboard and mouse buttons give 0 or
        /// 1 in X, single gamepad inputs give 0..1 in X, and two-dimensional inputs overwrite both
        /// components. Y is left untouched for the one-dimensional groups, so a caller that reuses
        /// a vector still sees its old Y.
        /// </summary>
        public bool GetAxisValue(GameKeyCode code, ref Vector2 axis2d)
        {
            GameKeyCode mask = (code & GameKeyCode._MASK);

            switch (mask)
            {
                case GameKeyCode.None:
                    {
                        // Keyboard codes are plain Keys values, so the cast is direct.
                        bool result = keyboardState.IsKeyDown((Keys)code);
                        axis2d.X = result ? 1f : 0f;
                        return result;
                    }
                case GameKeyCode._MOUSE:
                    {
                        // The first code after _MOUSE maps to index 0, and mouseButtons has room
                        // for only five codes past _MOUSE.
                        bool result = mouseButtons[(int)code - (int)GameKeyCode._MOUSE - 1];
                        axis2d.X = result ? 1f : 0f;
                        return result;
                    }
                case GameKeyCode._GAMEPAD: return GetGamePadAxisValue(code, ref axis2d.X);
                case GameKeyCode._ANALOG2D: return GetDragAxisValue(code, ref axis2d);
                case GameKeyCode._UNKNOWN: return false;
            }

            return false;
        }

        /// <summary>
        /// Sums two-dimensional inputs over all connected pads, so two pads pushing the same way
        /// add up before Clamp(1f) is applied. Pressed means any component is non-zero.
        /// </summary>
        private bool GetDragAxisValue(GameKeyCode code, ref Vector2 axis2d)
        {
            switch (code)
            {
                case GameKeyCode.LeftStickMove:
                    {
                        axis2d = Vector2.Zero;
                        for (int i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis2d.X += gamePadState[i].ThumbSticks.Left.X;
                                axis2d.Y += gamePadState[i].ThumbSticks.Left.Y;
                            }
                        }
                        axis2d = axis2d.Clamp(1f);
                        return axis2d.X != 0f || axis2d.Y != 0f;
                    }
                case GameKeyCode.RightStickMove:
                    {
                        axis2d = Vector2.Zero;
                        for (int i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis2d.X += gamePadState[i].ThumbSticks.Right.X;
                                axis2d.Y += gamePadState[i].ThumbSticks.Right.Y;
                            }
                        }
                        axis2d = axis2d.Clamp(1f);
                        return axis2d.X != 0f || axis2d.Y != 0f;
                    }
                case GameKeyCode.DPadMove:
                    {
                        axis2d = Vector2.Zero;
                        for (int i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                var pad = gamePadState[i];
                                // Opposite directions cancel, so holding left and right together
                                // gives 0 on X for that pad.
                                axis2d.X += (pad.DPad.Left == ButtonState.Pressed ? -1 : 0) + (pad.DPad.Right == ButtonState.Pressed ? 1 : 0);
                                axis2d.Y += (pad.DPad.Down == ButtonState.Pressed ? -1 : 0) + (pad.DPad.Up == ButtonState.Pressed ? 1 : 0);
                            }
                        }
                        axis2d = axis2d.Clamp(1f); // just in case
                        return axis2d.X != 0f || axis2d.Y != 0f;
                    }
                // The vector and the flag measure different things: the vector is the absolute
                // normalised position, while pressed is true only when the mouse moved during the
                // last UpdateInFrame.
                case GameKeyCode.MouseMove:
                    {
                        axis2d.X = normalizedMousePosition.X;
                        axis2d.Y = normalizedMousePosition.Y;
                        return normalizedMouseDelta.X != 0f || normalizedMouseDelta.Y != 0f;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Plays only when a gamepad was the last used device, a last-used pad exists and the
        /// vibration setting is above zero. The setting scales intensity by one eighth per step,
        /// capped at half: setting 2 gives 0.25, and setting 4 or more gives 0.5.
        /// </summary>
        public void PlayVibration(VibrationSetting setting, float timeScaleDistribution = 0f, float intensityDistribution = 0f, float intensityMultiplier = 1f)
        {
            if ((lastUsedType & InputType.GAMEPAD) != InputType.NONE && lastUsedGamepad >= 0 &&
                engine.Settings.controllerVibration.Value > 0)
            {
                intensityMultiplier *= System.Math.Min(0.5f, engine.Settings.controllerVibration.Value * 0.125f);
                vibration.Play(lastUsedGamepad, setting, timeScaleDistribution, intensityDistribution, intensityMultiplier);
            }
        }

        /// <summary>
        /// Reads one gamepad input across every connected pad. Digital buttons give 1 if any pad
        /// holds them. Analog directions and triggers add up each pad's positive component, while
        /// pressed comes from the library's IsButtonDown threshold, so axis can be above zero while
        /// pressed is false. Each pressing pad is written to lastUsedGamepad, so the highest index
        /// wins. Codes not listed give 0 and false.
        /// </summary>
        private bool GetGamePadAxisValue(GameKeyCode code, ref float axis)
        {
            // Reset first so that an unlisted code leaves 0 and the analog cases can sum into a
            // clean value.
            axis = 0f;
            int i;
            bool pressed = false;
            switch (code)
            {
                case GameKeyCode.DPadUp:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].DPad.Up == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }
                case GameKeyCode.DPadDown:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].DPad.Down == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.DPadLeft:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].DPad.Left == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.DPadRight:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].DPad.Right == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.PadStart:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.Start == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.PadBack:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.Back == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.LeftStick:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.LeftStick == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.RightStick:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.RightStick == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.LeftShoulder:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.LeftShoulder == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.RightShoulder:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.RightShoulder == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.BigButton:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.BigButton == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }

                case GameKeyCode.PadA:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.A == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }
                case GameKeyCode.PadB:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.B == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }
                case GameKeyCode.PadX:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.X == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }
                case GameKeyCode.PadY:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                if (gamePadState[i].Buttons.Y == ButtonState.Pressed)
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                        axis = pressed ? 1f : 0f;
                        break;
                    }
                
                case GameKeyCode.LeftThumbstickUp:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                // Only the positive part of the stick's Y is kept, so a stick
                                // pushed down adds nothing to Up; the Down case negates before
                                // taking the maximum.
                                axis += System.Math.Max(0f, gamePadState[i].ThumbSticks.Left.Y);
                                if (gamePadState[i].IsButtonDown(Buttons.LeftThumbstickUp))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;

                case GameKeyCode.LeftThumbstickDown:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis += System.Math.Max(0f, -gamePadState[i].ThumbSticks.Left.Y);
                                if (gamePadState[i].IsButtonDown(Buttons.LeftThumbstickDown))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;

                case GameKeyCode.LeftThumbstickRight:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis += System.Math.Max(0f, gamePadState[i].ThumbSticks.Left.X);
                                if (gamePadState[i].IsButtonDown(Buttons.LeftThumbstickRight))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;

                case GameKeyCode.LeftThumbstickLeft:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis += System.Math.Max(0f, -gamePadState[i].ThumbSticks.Left.X);
                                if (gamePadState[i].IsButtonDown(Buttons.LeftThumbstickLeft))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;

                case GameKeyCode.RightTrigger:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                // Triggers report 0..1 and are added unchanged; two half-pulled
                                // triggers on different pads give 1.
                                axis += gamePadState[i].Triggers.Right;
                                if (gamePadState[i].IsButtonDown(Buttons.RightTrigger))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;

                case GameKeyCode.LeftTrigger:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis += gamePadState[i].Triggers.Left;
                                if (gamePadState[i].IsButtonDown(Buttons.LeftTrigger))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;

                case GameKeyCode.RightThumbstickUp:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis += System.Math.Max(0f, gamePadState[i].ThumbSticks.Right.Y);
                                if (gamePadState[i].IsButtonDown(Buttons.RightThumbstickUp))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;

                case GameKeyCode.RightThumbstickDown:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis += System.Math.Max(0f, -gamePadState[i].ThumbSticks.Right.Y);
                                if (gamePadState[i].IsButtonDown(Buttons.RightThumbstickDown))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;

                case GameKeyCode.RightThumbstickRight:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis += System.Math.Max(0f, gamePadState[i].ThumbSticks.Right.X);
                                if (gamePadState[i].IsButtonDown(Buttons.RightThumbstickRight))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;

                case GameKeyCode.RightThumbstickLeft:
                    {
                        for (i = 0; i < maxGamepads; i++)
                        {
                            if (isGamepadConnected[i])
                            {
                                axis += System.Math.Max(0f, -gamePadState[i].ThumbSticks.Right.X);
                                if (gamePadState[i].IsButtonDown(Buttons.RightThumbstickLeft))
                                {
                                    lastUsedGamepad = i;
                                    pressed = true;
                                }
                            }
                        }
                    }
                    break;
            }

            // Caps the sum at 1, so two pads at 0.7 give 1.4, capped to 1. Every added term is
            // non-negative, so no lower clamp is needed.
            axis = System.Math.Min(1f, axis);
            return pressed;
        }

        /// <summary>
        /// Scratch buffers shared by every call of the static probes, each holding at most 16
        /// entries.
        /// </summary>
        private static readonly GameKeyCode[] tmpPressedKeycodes = new GameKeyCode[16];
        private static readonly Keys[] tmpPressedKeys = new Keys[16];
        /// <summary>
        /// Polls devices directly, collects up to 16 pressed codes from the selected device types,
        /// then appends codes not yet in currentCombination until it holds two. Returns true when
        /// anything other than Escape is pressed, even if nothing was added because the combination
        /// was already full or already held those codes.
        /// </summary>
        public static bool ProbeCombination(ref KeyCombinationValue currentCombination, InputType inputType)
        {
            int totalKeycodes = 0;
            if ((inputType & InputType.KEYBOARD) != 0)
            {
                var keyStates = Keyboard.GetState();                
                int totalKeys = keyStates.GetPressedKeyCount();
                // If more keys are down than the buffer holds, the keyboard is skipped for this
                // call rather than read partially.
                if (totalKeys <= tmpPressedKeys.Length)                
                    keyStates.GetPressedKeys(tmpPressedKeys);                
                else
                    totalKeys = 0;

                for (int i = 0; i < totalKeys && totalKeycodes < tmpPressedKeycodes.Length; i++)
                {
                    if (tmpPressedKeys[i] != Keys.Escape) // cant be ESC since it has special behavior
                        tmpPressedKeycodes[totalKeycodes++] = (GameKeyCode)tmpPressedKeys[i];
                }
            }

            if ((inputType & InputType.MOUSE) != 0)
            {
                var mouseStates = Mouse.GetState();

                ProbeButton(mouseStates.LeftButton == ButtonState.Pressed, GameKeyCode.LeftMouseButton, ref totalKeycodes);
                ProbeButton(mouseStates.MiddleButton == ButtonState.Pressed, GameKeyCode.MiddleMouseButton, ref totalKeycodes);
                ProbeButton(mouseStates.RightButton == ButtonState.Pressed, GameKeyCode.RightMouseButton, ref totalKeycodes);
                ProbeButton(mouseStates.XButton1 == ButtonState.Pressed, GameKeyCode.XButton1, ref totalKeycodes);
                ProbeButton(mouseStates.XButton2 == ButtonState.Pressed, GameKeyCode.XButton2, ref totalKeycodes);
            }

            if ((inputType & InputType.GAMEPAD) != 0)
            {
                for (int i = 0; i < maxGamepads; i++)
                {
                    // Uses the circular dead zone here, independent of the dead zone passed to
                    // UpdateInPhysicsFrame.
                    var gamePadStates = GamePad.GetState(i, GamePadDeadZone.Circular);
                    if (gamePadStates.IsConnected)
                    {
                        // Every connected pad adds its own buttons, so the same code can appear
                        // more than once; the Contains check below keeps duplicates out of the
                        // combination.
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.A), GameKeyCode.PadA, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.B), GameKeyCode.PadB, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.X), GameKeyCode.PadX, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.Y), GameKeyCode.PadY, ref totalKeycodes);
                        
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.DPadLeft), GameKeyCode.DPadLeft, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.DPadRight), GameKeyCode.DPadRight, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.DPadUp), GameKeyCode.DPadUp, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.DPadDown), GameKeyCode.DPadDown, ref totalKeycodes);

                        ProbeButton(gamePadStates.IsButtonDown(Buttons.LeftStick), GameKeyCode.LeftStick, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.LeftThumbstickLeft), GameKeyCode.LeftThumbstickLeft, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.LeftThumbstickRight), GameKeyCode.LeftThumbstickRight, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.LeftThumbstickUp), GameKeyCode.LeftThumbstickUp, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.LeftThumbstickDown), GameKeyCode.LeftThumbstickDown, ref totalKeycodes);

                        ProbeButton(gamePadStates.IsButtonDown(Buttons.RightStick), GameKeyCode.RightStick, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.RightThumbstickLeft), GameKeyCode.RightThumbstickLeft, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.RightThumbstickRight), GameKeyCode.RightThumbstickRight, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.RightThumbstickUp), GameKeyCode.RightThumbstickUp, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.RightThumbstickDown), GameKeyCode.RightThumbstickDown, ref totalKeycodes);

                        ProbeButton(gamePadStates.IsButtonDown(Buttons.LeftShoulder), GameKeyCode.LeftShoulder, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.RightShoulder), GameKeyCode.RightShoulder, ref totalKeycodes);

                        ProbeButton(gamePadStates.IsButtonDown(Buttons.LeftTrigger), GameKeyCode.LeftTrigger, ref totalKeycodes);
                        ProbeButton(gamePadStates.IsButtonDown(Buttons.RightTrigger), GameKeyCode.RightTrigger, ref totalKeycodes);                        
                    }
                }
            }

            if (totalKeycodes == 0)
                return false;

            // Collection order sets priority: keyboard first, then mouse, then pads in slot order,
            // so with a keyboard key and a pad button both down, the key is added first.
            for (int i = 0; i < totalKeycodes && currentCombination.count < 2; i++)
            {
                if (!currentCombination.Contains(tmpPressedKeycodes[i]))
                    currentCombination = new KeyCombinationValue(currentCombination, tmpPressedKeycodes[i]);
            }

            return true;
        }

        /// <summary>
        /// Appends the code when the button is pressed and room remains; presses beyond 16 are
        /// dropped without notice.
        /// </summary>
        private static void ProbeButton(bool state, GameKeyCode keyCode, ref int totalKeycodes)
        {
            if (totalKeycodes < tmpPressedKeycodes.Length && state)            
                tmpPressedKeycodes[totalKeycodes++] = keyCode;            
        }

        /// <summary>
        /// Call after UpdateInFrame, because the mouse buttons are copied from the mouse state that
        /// method stores. While the console is displayed, the mouse is not captured or the window
        /// is inactive, every snapshot is blanked so all bindings read as released. In that case
        /// the connection flags are left unchanged, and gamepad detection and the vibration update
        /// are skipped.
        /// </summary>
        public void UpdateInPhysicsFrame(GamePadDeadZone deadZone, bool bypassPairedTest = false)
        {
            if (engine.IsConsoleDisplayed || !isMouseCaptured || !engine.IsActive)
            {
                keyboardState = default;                
                for (int i = 0; i < maxGamepads; i++)
                    gamePadState[i] = default;
                
                mouseButtons[0] = false;
                mouseButtons[1] = false;
                mouseButtons[2] = false;
                mouseButtons[3] = false;
                mouseButtons[4] = false;
                
                return;
            }
            
            keyboardState = Keyboard.GetState();            

            for (int i = 0; i < maxGamepads; i++)
                gamePadState[i] = GamePad.GetState(i, deadZone);

            // Must follow the gamepad poll above, because detection compares the fresh states with
            // last frame's connection flags.
            DetectGamepad(bypassPairedTest);

            mouseButtons[0] = mouseState.LeftButton == ButtonState.Pressed;
            mouseButtons[1] = mouseState.MiddleButton == ButtonState.Pressed;
            mouseButtons[2] = mouseState.RightButton == ButtonState.Pressed;
            mouseButtons[3] = mouseState.XButton1 == ButtonState.Pressed;
            mouseButtons[4] = mouseState.XButton2 == ButtonState.Pressed;

            // The vibration sweep advances once per physics frame and only while it is running.
            if (vibration.IsActive)
                vibration.Update();
        }
        
        /// <summary>
        /// Polls the mouse and converts it to normalised units where half the window height equals
        /// 1, so a 720-pixel-high window gives 2/720 per pixel. forceRealPosition switches to
        /// REAL_POSITION for this call only. In the blanked case mouseState is cleared, so the next
        /// active frame measures its delta from (0, 0).
        /// </summary>
        public void UpdateInFrame(bool forceRealPosition)
        {
            if (engine.IsConsoleDisplayed || !isMouseCaptured || !engine.IsActive)
            {
                mouseState = default;                                
                return;
            }

            // Previous frame's position, taken before polling, for the non-captured delta.
            Vector2 oldMousePos = new Vector2(mouseState.X, mouseState.Y);
            mouseState = Mouse.GetState();

            pixelW = engine.PixelWidth;
            pixelH = engine.PixelHeight;
            halfPixelW = pixelW >> 1;
            halfPixelH = pixelH >> 1;
            windowSize = engine.Window.ClientBounds;
            float vScale = 2f / windowSize.Height; 
            ratio = (float)pixelW / (float)pixelH;
            mouseMidX = (windowSize.Width / 2);
            mouseMidY = (windowSize.Height / 2);

            MouseCaptureMode activeCaptureMode = forceRealPosition ? MouseCaptureMode.REAL_POSITION : mouseCaptureMode;

            // Warping only on the frame the mode changes; otherwise the user's cursor would be
            // pulled back every frame.
            if (lastRenderedCaptureMode != activeCaptureMode)
            {
                lastRenderedCaptureMode = activeCaptureMode;
                if (activeCaptureMode == MouseCaptureMode.REAL_POSITION)
                    Mouse.SetPosition(nonCaptureModePosition.X, nonCaptureModePosition.Y);
            }

            // Captured: the delta is the offset from the centre, and the cursor is warped back so
            // it never reaches the window edge. With a 1280x720 window and the cursor at x 740,
            // delta X is 100 * 2/720, about 0.278, which is added to the position and clamped to
            // plus or minus ratio.
            if (activeCaptureMode == MouseCaptureMode.CAPTURED)
            {
                normalizedMouseDelta.X = (mouseState.X - mouseMidX) * vScale;
                normalizedMouseDelta.Y = (mouseState.Y - mouseMidY) * vScale;
                Mouse.SetPosition(mouseMidX, mouseMidY);
                normalizedMousePosition += normalizedMouseDelta;
                normalizedMousePosition.X = MathHelper.Clamp(normalizedMousePosition.X, -ratio, ratio);
                normalizedMousePosition.Y = MathHelper.Clamp(normalizedMousePosition.Y, -1f, 1f);
            }
            else
            {
                // Not captured: the position is the absolute cursor offset from the centre, the
                // delta is movement since the previous frame, and the pixel position is stored for
                // restoring after a mode switch.
                normalizedMouseDelta.X = (mouseState.X - oldMousePos.X) * vScale;
                normalizedMouseDelta.Y = (mouseState.Y - oldMousePos.Y) * vScale;
                normalizedMousePosition.X = MathHelper.Clamp((mouseState.X - mouseMidX) * vScale, -ratio, ratio);
                normalizedMousePosition.Y = MathHelper.Clamp((mouseState.Y - mouseMidY) * vScale, -1f, 1f);
                nonCaptureModePosition.X = mouseState.X;
                nonCaptureModePosition.Y = mouseState.Y;
            }
        }

        /// <summary>
        /// Draws only while a vibration is running, wrapping the sweep's debug drawing in a pixel
        /// batch.
        /// </summary>
        public void DrawDebug(BatchManager batches)
        {
            if (vibration.IsActive)
            {
                batches.BeginPixel();
                vibration.DrawDebug(batches);
                batches.EndPixel();
            }
        }
    }
}
