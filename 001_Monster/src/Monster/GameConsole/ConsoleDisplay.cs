/*
 * Keeps an in-game text console that stores written text in a ring of 100 Line slots, each line a
 * list of colored runs, and echoes every write to the process console and the logger. Parse splits
 * messages into runs, handling newline sequences and in-band color codes, and NewLine advances the
 * ring. RepaintDirty redraws ten lines, picked by the scroll position, into an off-screen render
 * target, but only after a change. Draw blits that target sliding down from the top of the screen,
 * with the command line in its last row. Update handles the toggle hotkey, the end of the hide
 * slide and PageUp/PageDown scrolling. InitializeVideo and then UpdatePixelResolution must run
 * before drawing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Monster.Engine;
using Monster.Engine.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Monster.GameConsole
{
    public class ConsoleDisplay : DisposableResource
    {
        /// <summary>
        /// The view shows the ten lines just before firstLineId + viewPosition, and viewPosition
        /// equals totalLines while scrolled to the bottom. firstLineId is the ring slot of the
        /// oldest line, and totalLines counts completed lines up to maxLines.
        /// </summary>
        private int viewPosition;
        private int firstLineId;
        private int totalLines;

        private readonly int maxLines = 100;
        private readonly int maxDisplayLines = 10;
        private readonly Line[] lines;

        private readonly EngineSystem system;
        private Line currentLine;
        /// <summary>
        /// Collects the colors of the run being built; as a struct it is copied into the line when
        /// flushed.
        /// </summary>
        private DisplayPart currentState;

        /// <summary>
        /// Set by text changes, scrolling and resizes; RepaintDirty redraws the render target only
        /// while it is set.
        /// </summary>
        private bool isDirty = true;
        private RenderTarget2D consoleDisplay;
        /// <summary>
        /// Glyph of the full block character, used to paint run backgrounds; it stays null when the
        /// font lacks it, and then no backgrounds are drawn.
        /// </summary>
        private SpriteFont.Glyph? blockCharacter;
        private Dictionary<char, SpriteFont.Glyph> fontGlyphs;
        private GraphicsDevice device;
        private int width;
        private SpriteFont font;
        private SpriteBatch batch;

        private readonly Logger logger;
        private CommandLine commandLine;
        /// <summary>
        /// The show/hide slide interpolates from transitionPosition (0 hidden, 1 shown) to
        /// transitionTarget between transitionStart and transitionEnd in engine time.
        /// </summary>
        private double transitionEnd;
        private double transitionStart;
        private const int maxScrollDelay = 5;
        /// <summary>
        /// Counts down the Update calls before PageUp/PageDown act again, so a held key scrolls one
        /// line every six updates.
        /// </summary>
        private int scrollDelay;
        private int transitionTarget;
        private float transitionPosition;
        private bool isEnabled;
        private bool isVideoInitialized;
        private const float transitionDuration = 0.15f;

        public static Color ColorFromConsoleColor(ConsoleColor cc)
        {
            // Maps the 16 ConsoleColor values to opaque packed colors, with red in the low byte,
            // green in the next and blue in the third. Index bit 0 (blue) goes to bit 16, bit 1
            // (green) to bit 8 and bit 2 (red) to bit 0, so each set channel starts as a single 1
            // bit.
            uint colorIndex = (uint)(int)cc;
            uint intensityBits = (colorIndex & 0x8);
            uint rgb = ((colorIndex & 0x1) << 16)
                   | ((colorIndex & 0x2) << 7)
                   | ((colorIndex & 0x4) >> 2);


            // Dark colors 0-6 shift each channel bit up to 0x80, e.g. DarkRed (4) gives red 128.
            // Bright colors 9-15 multiply it out to 0xFF, e.g. Red (12) gives red 255. Gray (7)
            // and DarkGray (8) don't fit the bit pattern and get fixed greys.
            if (colorIndex < 7)
                return new Color(0xff000000 | (rgb << 7));
            if (colorIndex > 8)
                return new Color(0xff000000 | (rgb * 255));

            // 7
            if (colorIndex == 7)
                return new Color(0xffc0c0c0);

            // 8
            return new Color(0xff808080);

        }


        public ConsoleDisplay(EngineSystem system, Logger logger)
        {
            this.system = system;
            width = 0;

            lines = new Line[maxLines];
            for (int i = 0; i < maxLines; i++)
            {
                lines[i] = new Line();
            }

            currentLine = lines[0];
            currentState = new DisplayPart();
            currentState.Reset();

            this.logger = logger;
        }

        public bool IsVideoInitialized => isVideoInitialized;
        public bool IsEnabled => isEnabled;
        public CommandLine CommandLine => commandLine;

        public void InitializeVideo(GraphicsDevice device, SpriteFont font)
        {
            // The device and its SpriteBatch are taken on the first call only; later calls keep
            // them.
            if (this.device == null)
            {
                this.device = device;
                batch = new SpriteBatch(device);
            }

            // Once a font is set, further calls change nothing, so the glyph table and command
            // line are built once.
            if (this.font != null) return;

            this.font = font;

            fontGlyphs = font.GetGlyphs();
            blockCharacter = null;
            if (fontGlyphs.TryGetValue('█', out var glyph))
            {
                blockCharacter = glyph;
            }

            commandLine = new CommandLine(font, this, system);
            isVideoInitialized = true;
        }

        protected override void DisposeManaged()
        {
            consoleDisplay?.Dispose();
            batch?.Dispose();
        }

        public void UpdatePixelResolution(int pixelWidth)
        {
            // Ignored until InitializeVideo has run, because the target height needs the font's
            // line spacing.
            if (!isVideoInitialized)
            {
                return;
            }

            width = pixelWidth;

            consoleDisplay?.Dispose();
            // Eleven rows tall: ten for text and one at the bottom where Draw places the command
            // line.
            consoleDisplay = new RenderTarget2D(
                system.GraphicsDevice, width,                       // width
                (maxDisplayLines + 1) * font.LineSpacing,           // height
                false,                                              // horizontal filtering
                SurfaceFormat.Color,                                // surface format
                DepthFormat.None, 0,                                // depth format and multisampling
                RenderTargetUsage.PreserveContents);                // don't wipe the contents on every frame change

            isDirty = true;
        }

        public void Write(string message)
        {
            Parse(message, false);
        }

        public void WriteLine(string message)
        {
            Parse(message, true);
        }

        private void Parse(string message, bool isNewLine)
        {
            var newLine = Environment.NewLine;
            var newLineIndex = 0;
            StringBuilder sb = new StringBuilder();

            // A slot reached by a completed WriteLine can still hold runs from an earlier pass
            // around the ring, so it is emptied on first use and the colors reset to grey on
            // black.
            if (currentLine.needsCleanUp)
            {
                currentLine.needsCleanUp = false;
                currentLine.parts.Clear();

                currentState.backgroundColor = ConsoleColor.Black;
                currentState.foregroundColor = ConsoleColor.Gray;
            }

            // Each Write or WriteLine call first has the logger record a date.
            logger.LogDate();

            for (int i = 0; i < message.Length; i++)
            {
                char   c = message[i];
                byte high = (byte)(c >> 8);

                // Characters matching Environment.NewLine in sequence are counted instead of
                // appended; once the whole sequence has matched, the pending text ends the line.
                if ((c == newLine[newLineIndex]) && (newLineIndex < newLine.Length))
                {
                    newLineIndex++;

                    if (newLineIndex == newLine.Length)
                    {
                        newLineIndex = 0;
                        // FlushBuffer resets currentState to grey on black, so the active colors
                        // are saved and restored to carry over onto the next line of the same
                        // message.
                        var foreground = currentState.foregroundColor;
                        var background = currentState.backgroundColor;

                        FlushBuffer(currentLine, sb);

                        currentState.foregroundColor = foreground;
                        currentState.backgroundColor = background;

                        // Within a message the new slot is emptied at once and marked clean, so
                        // the start-of-Parse cleanup won't wipe the text that follows.
                        NewLine();
                        currentLine.needsCleanUp = false;
                        currentLine.parts.Clear();
                    }
                }
                else
                {
                    newLineIndex = 0;
                    // A char from U+E000 to U+E0FF is a color code: bits 4-7 give the foreground
                    // and bits 0-3 the background, e.g. U+E0C0 sets Red (12) on Black (0). Pending
                    // text is flushed first so it keeps the old colors.
                    if (high == 0xE0)
                    {
                        FlushBuffer(currentLine, sb);
                        currentState.foregroundColor = (ConsoleColor) ((c >> 4) & 0xF);
                        currentState.backgroundColor = (ConsoleColor) (c & 0xF);
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
            }

            // A color code at the very end leaves no text to flush, so its colors stay in
            // currentState for the next write.
            FlushBuffer(currentLine, sb);

            if (isNewLine)
            {
                NewLine();

                // Puts the process console back to its default colors so the next line doesn't
                // inherit a colored background.
                Console.ForegroundColor = ConsoleColor.Gray;
                Console.BackgroundColor = ConsoleColor.Black;
            }

            isDirty = true;
        }

        private void NewLine()
        {
            // While the ring has room, the view follows new lines only if it was at the bottom.
            // Once the ring is full, firstLineId moves forward and slots are reused.
            if (totalLines < maxLines)
            {
                if (viewPosition == totalLines)
                {
                    viewPosition++;
                }

                totalLines++;
            }
            else
            {
                firstLineId = (firstLineId + 1) % maxLines;
            }

            currentLine = lines[(firstLineId + totalLines) % maxLines];
            // Marked so the next Parse empties the reused slot before writing into it.
            currentLine.needsCleanUp = true;

            Console.WriteLine();
            logger.LogLine("");
        }

        private void FlushBuffer(Line line, StringBuilder sb)
        {
            // Empty text adds no run and leaves currentState, colors included, as it is.
            if (sb.Length <= 0) return;

            currentState.text = sb.ToString();

            Console.ForegroundColor = currentState.foregroundColor;
            Console.BackgroundColor = currentState.backgroundColor;

            logger.Log(currentState.text);
            Console.Write(currentState.text);

            // DisplayPart is a struct, so Add stores a copy and the Reset below affects only the
            // next run.
            line.parts.Add(currentState);
            currentState.Reset();

            sb.Clear();
        }

        private bool isTildePressed;

        public void Update()
        {
            var keyboard = Keyboard.GetState();

            // Edge-triggered: holding the hotkey toggles once, and the key must be seen released
            // before another toggle.
            var key = system.Settings.consoleHotkey.Value;
            if (key.RawIsPressed(keyboard))
            {
                if (!isTildePressed)
                {
                    isTildePressed = true;
                    Toggle();
                }
            }
            else
            {
                isTildePressed = false;
            }

            if (!isEnabled) return;

            // Hiding only sets the target to 0; the console stays enabled and drawn until the
            // slide's end time has passed.
            if (transitionTarget == 0 && system.time >= transitionEnd)
            {
                commandLine?.Disable();
                isEnabled = false;
            }

            if (scrollDelay > 0)
            {
                scrollDelay--;
            }
            else
            {
                if (keyboard.IsKeyDown(Keys.PageUp))
                {
                    // Scrolling stays between the first ten lines and totalLines.
                    viewPosition = Math.Max(maxDisplayLines, viewPosition - 1);
                    scrollDelay = maxScrollDelay;
                    isDirty = true;
                }

                if (keyboard.IsKeyDown(Keys.PageDown))
                {
                    viewPosition = Math.Min(totalLines, viewPosition + 1);
                    scrollDelay = maxScrollDelay;
                    isDirty = true;
                }
            }


            commandLine?.Update(keyboard);
        }

        public void Hide()
        {
            if (isEnabled)
            {
                Toggle();
            }
        }

        public void Toggle()
        {
            // immidiately abruptly change position of present transition
            if (transitionStart != transitionEnd)
            {
                // Reversing mid-slide starts from the current on-screen position so the panel
                // doesn't jump; start and end are equal only before the first toggle, which
                // therefore starts from 0.
                transitionPosition = GetCurrentPosition();
            }
            else
            {
                transitionPosition = 0f;
            }

            transitionStart = system.time;
            transitionEnd = system.time + transitionDuration;
            // Showing enables the console and command line at once, while hiding leaves isEnabled
            // for Update to clear after the slide.
            if (transitionTarget == 1)
            {
                transitionTarget = 0;
            }
            else
            {
                transitionTarget = 1;
                commandLine?.Enable();
                isEnabled = true;
            }
        }

        public void RepaintDirty()
        {
            if (!isVideoInitialized)
            {
                return;
            }

            if (isDirty)
            {
                device.SetRenderTarget(consoleDisplay);

                // Black at 80% alpha lets the scene show through behind the text.
                device.Clear(new Color(0.0f, 0.0f, 0.0f, 0.8f));

                batch.Begin(SpriteSortMode.Immediate, null, SamplerState.PointClamp, null, null, null);

                int numBufferedLines = Math.Min(maxLines, maxDisplayLines);
                // Example: firstLineId 0 and viewPosition 25 give ring slots 15 to 24; the modulo
                // below wraps around the ring.
                int firstVisibleLine = Math.Max(0, firstLineId + viewPosition - numBufferedLines);

                int y = 0;
                for (int i = 0; i < numBufferedLines; i++, y += font.LineSpacing)
                {
                    Line line = lines[(i + firstVisibleLine) % maxLines];
                    int  x    = 2;

                    for (int j = 0; j < line.parts.Count; j++)
                    {
                        line.parts[j].Draw(ref x, y, this, batch);
                    }
                }

                batch.End();

                isDirty = false;

                // Restores the back buffer as render target for the rest of the frame.
                device.SetRenderTarget(null);
            }
        }

        public void Draw()
        {
            if (!isVideoInitialized)
            {
                return;
            }

            if (device == null || font == null)
            {
                return;
            }

            if (!isEnabled)
            {
                return;
            }

            // Position 0 places the panel fully above the screen at -Height and 1 places it at y =
            // 0; e.g. 0.5 with a 220-pixel target draws at -110.
            float gy = (GetCurrentPosition() - 1.0f) * consoleDisplay.Height;

            batch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, null);

            batch.Draw(consoleDisplay, new Vector2(0, gy), Color.White);

            if (commandLine != null)
            {
                commandLine.Draw(batch, new Vector2(0, gy + consoleDisplay.Height - font.LineSpacing));
            }

            batch.End();
        }

        private float GetCurrentPosition()
        {
            // Linear interpolation from transitionPosition to transitionTarget, with t clamped to
            // 0..1 so the result holds at the target after transitionEnd.
            var t = Math.Min(1.0, Math.Max(0.0f, (system.time - transitionStart) / (transitionEnd - transitionStart)));

            return (float) (transitionPosition * (1.0f - t) + transitionTarget * t);
        }

        private struct  DisplayPart
        {
            public ConsoleColor foregroundColor;
            public ConsoleColor backgroundColor;
            public string text;

            public void Reset()
            {
                text             = "";
                foregroundColor  = ConsoleColor.Gray;
                backgroundColor  = ConsoleColor.Black;
            }

            /// <summary>
            /// Sums the same per-glyph advances Draw uses; characters missing from the font add
            /// nothing, and Draw skips them too.
            /// </summary>
            private int ComputeWidth(ConsoleDisplay parent)
            {
                var result = 0;
                for (int i = 0; i < text.Length; i++)
                {
                    var c = text[i];
                    if (parent.fontGlyphs.TryGetValue(c, out var glyph))
                    {
                        result += (int) (glyph.LeftSideBearing + parent.font.Spacing + glyph.Width + glyph.RightSideBearing);
                    }
                }

                return result;
            }

            /// <summary>
            /// Draws the background bar, then each glyph, advancing positionX by reference so the
            /// next run on the line starts where this one ended.
            /// </summary>
            public void Draw(ref int positionX, int positionY, ConsoleDisplay parent, SpriteBatch batch)
            {
                Rectangle destination = new Rectangle(0, 0, 0, 0);

                var fg = ColorFromConsoleColor(foregroundColor);
                var bg = ColorFromConsoleColor(backgroundColor);
                var texture = parent.font.Texture;
                int w = ComputeWidth(parent);
                int x = positionX;

                // The block glyph's texture area is stretched over the run's full width and line
                // height and tinted with the background color.
                if (parent.blockCharacter is { } invGlyph)
                {
                    batch.Draw(
                        texture, 
                        new Rectangle(x, positionY, w, parent.font.LineSpacing),
                        invGlyph.BoundsInTexture, 
                        bg);
                }

                for (int i = 0; i < text.Length; i++)
                {
                    var c = text[i];
                    if (parent.fontGlyphs.TryGetValue(c, out var glyph))
                    {
                        // The pen moves by left bearing plus font spacing, the glyph is drawn
                        // offset by its cropping, and the pen then moves by width plus right
                        // bearing.
                        var advance = (int) (glyph.LeftSideBearing + parent.font.Spacing);
                        positionX += advance;

                        destination.Location = new Point(positionX + glyph.Cropping.X, positionY + glyph.Cropping.Y);
                        destination.Width    = glyph.BoundsInTexture.Width;
                        destination.Height   = glyph.BoundsInTexture.Height;

                        advance    = (int) (glyph.Width + glyph.RightSideBearing);
                        positionX += advance;

                        batch.Draw(texture, destination, glyph.BoundsInTexture, fg);
                    }
                }
            }
        }

        /// <summary>
        /// needsCleanUp starts true, so the first Parse into a slot clears it.
        /// </summary>
        private class Line
        {
            public List<DisplayPart> parts = new List<DisplayPart>();
            public bool needsCleanUp = true;
        }
    }
}
