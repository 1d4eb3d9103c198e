/*
 * Single-line text editor for the in-game console. Once Enable subscribes to the window's
 * TextInput event, typed characters edit a fixed 1024-char buffer around a caret index. Update is
 * called each frame with the keyboard state. It drives caret movement and history recall through a
 * StrokeDelay that polls that stored state. Enter echoes the line to the parent ConsoleDisplay,
 * stores non-empty lines in history and raises OnCommandEnter. Draw renders the prompt, the text
 * and a blinking caret at a pixel offset that UpdateCaretPosition recomputes after every caret or
 * text change.
 */
using Monster.Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using static Monster.GameConsole.CommandParser;
using Monster.Engine.UI;

namespace Monster.GameConsole
{
    public class CommandLine : DisposableResource
    {
        public event CommandLineEvent OnCommandEnter;

        const string prompt = ">";
        const string caret = "_";

        /// <summary>
        /// Fixed capacity: only the first commandLength chars are live, and insertion stops once
        /// the buffer is full.
        /// </summary>
        char[] commandBuffer = new char[1024];
        int commandLength;
        /// <summary>
        /// Caret index into the buffer, kept between 0 and commandLength; caretPositionPixels is
        /// its on-screen x offset, including the prompt width.
        /// </summary>
        int caretPosition;
        int caretPositionPixels;

        readonly EngineSystem system;
        readonly ConsoleDisplay parent;
        readonly SpriteFont font;
        readonly Dictionary<char, SpriteFont.Glyph> glyphs;
        readonly List<string> lastCommands = new List<string>();
        /// <summary>
        /// History cursor: a value of lastCommands.Count means past the newest entry, which is
        /// where Enter leaves it.
        /// </summary>
        int currentLastCommand;

        bool isEnabled;
        KeyboardState state;
        readonly StrokeDelay<Keys> keyStrokes;

        public CommandLine(SpriteFont font, ConsoleDisplay parent, EngineSystem system)
        {
            this.font = font;
            this.parent = parent;
            glyphs = font.GetGlyphs();
            caretPositionPixels = (int)font.MeasureString(prompt).X;
            // StrokeTest reads the state field, so Update must store the new state before asking
            // keyStrokes about any key.
            keyStrokes = new StrokeDelay<Keys>(system, StrokeTest, EqualityTest);
            this.system = system;
        }

        bool StrokeTest(Keys key)
        {
            return state.IsKeyDown(key);
        }

        bool EqualityTest(Keys a, Keys b)
        {
            return a == b;
        }

        protected override void DisposeManaged()
        {
            Disable();
        }

        public void Enable()
        {
            if (!isEnabled)
            {
                system.Window.TextInput += OnTextInput;
                isEnabled = true;
            }
        }

        public void Disable()
        {
            if (isEnabled)
            {
                system.Window.TextInput -= OnTextInput;
                isEnabled = false;
            }
        }

        /// <summary>
        /// Text-producing keys are handled here, while caret and history keys are handled in Update
        /// from the polled keyboard state.
        /// </summary>
        void OnTextInput(object sender, TextInputEventArgs e)
        {
            switch (e.Key)
            {
                case Keys.Back:
                    if (commandLength > 0)
                    {
                        if (caretPosition > 0)
                        {
                            // Backspace removes the char left of the caret and moves the caret
                            // back one; at caret 0 nothing happens.
                            RemoveChar(caretPosition - 1);
                            if (caretPosition > 0)
                                --caretPosition;
                            UpdateCaretPosition();
                        }
                    }
                    break;
                case Keys.Delete:    // delete
                    if (commandLength > 0)
                    {
                        // Delete removes the char under the caret and leaves the caret in place,
                        // so the tail slides toward it.
                        if (caretPosition >= 0 && caretPosition < commandLength)
                        {
                            RemoveChar(caretPosition);
                        }
                    }
                    break;
                case Keys.Enter:
                    // The line is echoed with a colour char from ConColor and the prompt in front,
                    // then the buffer is reset whether or not it was empty.
                    var cmdPart = new string(commandBuffer, 0, commandLength);
                    parent.WriteLine(ConColor.Get(ConsoleColor.DarkGray, ConsoleColor.Black) + prompt + cmdPart);
                    // Empty lines are echoed, but they are neither stored in history nor sent to
                    // listeners.
                    if (cmdPart.Length > 0)
                    {
                        lastCommands.Add(cmdPart);
                        currentLastCommand = lastCommands.Count;
                        OnCommandEnter?.Invoke(this, cmdPart);
                    }
                    commandLength = 0;
                    caretPosition = 0;
                    UpdateCaretPosition();
                    break;
                // These keys produce no text.
                case Keys.OemTilde:
                case Keys.Escape:
                    break;
                default:
                    if (commandLength < commandBuffer.Length)
                    {
                        // Characters with no glyph in the font are dropped, so the buffer only
                        // holds chars the font can draw.
                        if (glyphs.ContainsKey(e.Character))
                        {
                            InsertChar(caretPosition, e.Character);
                            ++caretPosition;
                            UpdateCaretPosition();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Shifts the tail one slot right, then writes ch. Example: inserting 'c' at 2 into "abd"
        /// copies 'd' to index 3 and writes 'c' at 2, giving "abcd".
        /// </summary>
        void InsertChar(int index, char ch)
        {
            if (commandLength >= commandBuffer.Length)
                return;
            Array.Copy(commandBuffer, index, commandBuffer, index + 1, commandLength - index);
            commandBuffer[index] = ch;
            ++commandLength;
        }

        /// <summary>
        /// Example: removing index 1 from "abcd" shortens the length to 3 and copies "cd" left onto
        /// index 1, giving "acd"; out-of-range indices are ignored.
        /// </summary>
        void RemoveChar(int index)
        {
            if (index >= 0 && index < commandLength)
            {
                if (commandLength > 0)
                {
                    --commandLength;
                    Array.Copy(commandBuffer, index + 1, commandBuffer, index, commandLength - index);
                }
            }
        }

        /// <summary>
        /// Measures the prompt plus the text before the caret. It reuses system.tmpString,
        /// overwriting whatever that held.
        /// </summary>
        void UpdateCaretPosition()
        {
            int l = Math.Min(commandBuffer.Length, Math.Min(commandLength, caretPosition));
            var str = system.tmpString.Clear().Append(prompt).Append(commandBuffer, 0, l);
            caretPositionPixels = (int)font.MeasureString(str).X;
        }

        /// <summary>
        /// Every key is checked each frame, so several of these actions can fire in the same
        /// Update.
        /// </summary>
        public void Update(KeyboardState state)
        {
            this.state = state;

            keyStrokes.CleanUp();
            if (keyStrokes.ProcessStroke(Keys.Home))
                CaretHome();
            if (keyStrokes.ProcessStroke(Keys.End))
                CaretEnd();
            if (keyStrokes.ProcessStroke(Keys.Left))
                CaretLeft();
            if (keyStrokes.ProcessStroke(Keys.Right))
                CaretRight();
            if (keyStrokes.ProcessStroke(Keys.Up))
                PreviousCommand();
            if (keyStrokes.ProcessStroke(Keys.Down))
                NextCommand();
        }

        void CaretLeft()
        {
            caretPosition = Math.Max(0, caretPosition - 1);
            UpdateCaretPosition();
        }

        void CaretRight()
        {
            caretPosition = Math.Min(commandLength, caretPosition + 1);
            UpdateCaretPosition();
        }

        void CaretHome()
        {
            caretPosition = 0;
            UpdateCaretPosition();
        }

        void CaretEnd()
        {
            caretPosition = commandLength;
            UpdateCaretPosition();
        }

        /// <summary>
        /// Up steps toward older entries and stops at index 0. Example with history ["a","b"] and
        /// cursor 2: Up shows "b", Up again shows "a", and further Up keeps "a".
        /// </summary>
        void PreviousCommand()
        {
            currentLastCommand = Math.Max(0, currentLastCommand - 1);
            if (currentLastCommand < lastCommands.Count)
            {
                var cmd = lastCommands[currentLastCommand];
                commandLength = cmd.Length;
                cmd.CopyTo(0, commandBuffer, 0, cmd.Length);
                CaretEnd();
            }
        }

        /// <summary>
        /// Down steps toward newer entries; stepping past the newest one (cursor equals Count)
        /// clears the line.
        /// </summary>
        void NextCommand()
        {
            currentLastCommand = Math.Min(lastCommands.Count, currentLastCommand + 1);
            if (currentLastCommand < lastCommands.Count)
            {
                var cmd = lastCommands[currentLastCommand];
                commandLength = cmd.Length;
                cmd.CopyTo(0, commandBuffer, 0, cmd.Length);
                CaretEnd();
            }
            else
            {
                commandLength = 0;
                CaretEnd();
            }
        }

        public void Draw(SpriteBatch batch, Vector2 position)
        {
            // The text is drawn right after the prompt width; the caret uses the precomputed
            // caretPositionPixels instead of measuring again.
            var promptSize = font.MeasureString(prompt);
            batch.DrawString(font, prompt, position, Color.White);
            var sb = system.tmpString.Clear().Append(commandBuffer, 0, commandLength);
            batch.DrawString(font, sb, position + new Vector2(promptSize.X, 0), Color.White);
            // Blinks the caret: it shows when time modulo 0.5 is above 0.25, for example at time
            // 1.3 (0.3) but not at 1.1 (0.1).
            if ((system.time % 0.5) > 0.25)
            {
                position.X += caretPositionPixels;
                batch.DrawString(font, caret, position, Color.White);
            }
        }
    }
}
