/*
 * Runs a full-screen store overlay that sells one in-app product. It has a paywall layout with
 * buy, later, no-thanks and restore buttons, and a pre-demo layout with start-demo and buy
 * buttons. Open starts a background price lookup through the billing plugin and a remote discount
 * fetch. Each Draw then lays out the buttons and stores their screen rectangles, which the next
 * Update hit-tests against touches or uses to move a gamepad selection. Purchase, restore and
 * reminder actions run as async tasks that set IsProcessing, freezing input under a spinner; their
 * results appear in a popup driven by errorMessage, and Close clears all of this state for the
 * next Open.
 */
using System;
using System.Collections.Generic;

using System.Threading.Tasks;

using System.Linq;

using System.Diagnostics;
using System.Net.Http;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Monster.Common;
using Monster.Engine;
using Monster.Sounds;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Graphics;
using System.Text.RegularExpressions;
using Google.Apis.Auth.OAuth2;
using Newtonsoft.Json.Linq;
using Plugin.InAppBilling;
using Plugin.LocalNotification;

namespace Monster
{
    /// <summary>
    /// The caller opens it with Open, then calls Update and Draw each frame while IsActive. The hit
    /// rectangles written during Draw are what Update's input checks read, so nothing can be tapped
    /// until a frame has been drawn.
    /// </summary>
    public class PurchaseScreen : DisposableResource
    {
        /// <summary>
        /// PAYWALL shows the animated tongues, the reel and four buttons; PREDEMO shows two text
        /// blocks around a start-demo button and a buy button.
        /// </summary>
        public enum PurchaseScreenMode
        {
            PAYWALL,
            PREDEMO,
        }

        /// <summary>
        /// Decorative jaw and teeth sprites, fetched once in the constructor and drawn by DrawJaws.
        /// </summary>
        private readonly Sprite menuTeethMiddle;
        private readonly Sprite menuTeethBackground0;
        private readonly Sprite menuTeethBackground1;
        private readonly Sprite menuTeethBackground2;

        /// <summary>
        /// Drawn by DrawJaws behind the teeth, scaled 1.5 and drifting on its own wobble.
        /// </summary>
        private readonly Sprite menuMouthsBackground;

        /// <summary>
        /// Plain opaque sprite used as a solid fill: button backgrounds, popup band, full-screen
        /// tint and, through FormattedString, strike-through bars.
        /// </summary>
        private readonly Sprite backgroundSprite;

        /// <summary>
        /// Icons for the buy button drawn by DrawBuyButton and for the discount tag drawn by
        /// DrawPriceTag.
        /// </summary>
        private readonly Sprite walletSprite;
        private readonly Sprite priceTagSprite;

        /// <summary>
        /// menuTongue supplies one sprite per tongue segment, so its Count sets the segment count;
        /// loadIcon's frames are cycled by DrawLoadIcon.
        /// </summary>
        private readonly SpriteCollection menuTongue;
        private readonly SpriteCollection loadIcon;
        /// <summary>
        /// Moves toward 1 in every Update; DrawTongue keeps the tongues hidden until it passes 0.5.
        /// </summary>
        private readonly SweepFloat initAnimation;

        /// <summary>
        /// Indexed [tongue, segment], with tongue 0 on the left and 1 on the right, each entry a
        /// unit direction. Update copies the current angles into oldTongueAngles before changing
        /// them, so DrawTongue can blend the two by batches.lerp between updates.
        /// </summary>
        private readonly Vector2[,] oldTongueAngles;
        private readonly Vector2[,] tongueAngles;
        /// <summary>
        /// Tip positions written by DrawTongue and read by the next Update as the start of each
        /// tongue's aim vector; zero until the first draw.
        /// </summary>
        private Vector2[] tongueTip;
        /// <summary>
        /// Native-resolution position of a held touch, used to highlight the button under the
        /// finger; (-1,-1) means no finger is down.
        /// </summary>
        private Vector2 touchPosition;


        /// <summary>
        /// Screen-space hit areas recomputed by the Draw methods every frame and tested by Update.
        /// A zero rectangle contains no point, so buttons not drawn in the current mode are zeroed
        /// to keep them from catching taps.
        /// </summary>
        private Rectangle screenBuyButtonRectangle;
        private Rectangle screenNoThanksButtonRectangle;
        private Rectangle screenLaterButtonRectangle;
        private Rectangle screenRestorePurchaseRectangle;
        private Rectangle screenStartDemoRectangle;
        private Rectangle screenExternalBuyButtonRectangle;

        /// <summary>
        /// Written only by DrawBuyButton, so it holds the last place that button was drawn.
        /// </summary>
        public Rectangle BuyButton => screenExternalBuyButtonRectangle;

        /// <summary>
        /// noThanksButtonColor also fills the later, restore and start-demo buttons; both colors
        /// are lerped halfway to Wheat while highlighted.
        /// </summary>
        private Color noThanksButtonColor = new Color(0.639f, 0.361f, 0.482f, 0.8f);
        private Color buyButtonColor = new Color(1.000f, 0.518f, 0.008f);

        /// <summary>
        /// Size templates only: the layout code reads their heights as fixed button heights and the
        /// later/no-thanks widths as minimum widths.
        /// </summary>
        private Rectangle buyButtonRectangle = new(165, 54, 400, 50);
        private Rectangle noThanksButtonRectangle = new(185, 116, 133, 35);
        private Rectangle laterButtonRectangle = new(322, 116, 133, 35);

        /// <summary>
        /// Scrolling strip along the bottom of the paywall, and the source of the height the
        /// tongues are anchored at.
        /// </summary>
        private Reel reel;
        private RemoteConfig remoteConfig;

        /// <summary>
        /// IsProcessing is set while a store or notification task runs; Update then skips all input
        /// and Draw shows a tint and spinner.
        /// </summary>
        public bool IsActive { get; private set; }
        public bool IsProcessing { get; set; }

        public PurchaseScreenMode Mode { get; set; } = PurchaseScreenMode.PAYWALL;

        /// <summary>
        /// Text of the modal popup, used both for failures and for the purchase success message;
        /// while it is non-empty, input only dismisses it.
        /// </summary>
        private string errorMessage = "";

        private bool IsConnected { get; set; }

        /// <summary>
        /// Gamepad bindings: the D-pad and the left stick give two variants for each direction,
        /// which the handlers OR together; select and back use the platform's execute and back
        /// buttons.
        /// </summary>
        private readonly KeyCombinationEntryVariants up1 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameKeyCode.DPadUp, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));

        private readonly KeyCombinationEntryVariants down1 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameKeyCode.DPadDown, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));
        private readonly KeyCombinationEntryVariants select1 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameInput.platformGamepadExecute, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));

        private readonly KeyCombinationEntryVariants up2 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameKeyCode.LeftThumbstickUp, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));

        private readonly KeyCombinationEntryVariants down2 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameKeyCode.LeftThumbstickDown, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));


        private readonly KeyCombinationEntryVariants left1 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameKeyCode.DPadLeft, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));
        private readonly KeyCombinationEntryVariants left2 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameKeyCode.LeftThumbstickLeft, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));
        private readonly KeyCombinationEntryVariants right1 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameKeyCode.DPadRight, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));
        private readonly KeyCombinationEntryVariants right2 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameKeyCode.LeftThumbstickRight, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));

        private readonly KeyCombinationEntryVariants back1 = new KeyCombinationEntryVariants(new KeyCombinationEntry(
            InputType.GAMEPAD, new KeyCombinationValue(GameInput.platformGamepadBack, GameKeyCode.None),
            KeyPollMode.IS_PRESSED));

        /// <summary>
        /// Built from all ten bindings in the constructor, polled in Update before the handlers
        /// read IsTriggered, and reset by Close.
        /// </summary>
        private KeyCombinationScheme controlScheme;


        /// <summary>
        /// preDemoSelectionIndex is 0 for start demo and 1 for buy; paywallSelectionIndex is 0 buy,
        /// 1 later, 2 no thanks, 3 restore, as GetPaywallRectangle maps them.
        /// </summary>
        private int preDemoSelectionIndex = 0;
        private int paywallSelectionIndex = 0;

        /// <summary>
        /// Debounce timer for gamepad input: started on the first gamepad Update, restarted by any
        /// press, and presses are dropped until more than 250 ms have passed.
        /// </summary>
        private Stopwatch buttonDelay;

        /// <summary>
        /// Splits a string with inline markup of the form [[flags:text]] into parts, measures them
        /// and draws them left to right with a font, color and optional strike-through per part.
        /// Flags are matched by substring, so "crossed,bold" sets both flags.
        /// </summary>
        private class FormattedString
        {
            /// <summary>
            /// Static so every instance can draw strike-throughs; it must be set before any crossed
            /// part is drawn, and the PurchaseScreen constructor sets it.
            /// </summary>
            public static Sprite backgroundSprite;

            /// <summary>
            /// The lookbehind and lookahead keep the brackets out of the match, so Value is only
            /// the text between [[ and ]]. The lazy quantifier stops at the first ]], so
            /// consecutive tags match separately.
            /// </summary>
            private static readonly Regex regexPattern = new Regex(@"(?<=\[\[).+?(?=\]\])", RegexOptions.Compiled);

            /// <summary>
            /// One run of text with its flags: bold picks boldFont, highlighted picks
            /// highlightedColor, crossed adds a red bar over it.
            /// </summary>
            private readonly struct FormattedStringPart
            {
                public readonly string text = string.Empty;
                public readonly bool highlighted = false;
                public readonly bool bold = false;
                public readonly bool crossed = false;

                /// <summary>
                /// Needed because the struct has field initializers; it gives empty, unformatted
                /// text.
                /// </summary>
                public FormattedStringPart()
                {

                }

                public FormattedStringPart(string text, bool highlighted, bool bold, bool crossed)
                {
                    this.text = text;
                    this.highlighted = highlighted;
                    this.bold = bold;
                    this.crossed = crossed;
                }
            }

            public SpriteFont mainFont, boldFont;
            public Color mainColor = Color.White, highlightedColor = Color.White;
            /// <summary>
            /// Size of the whole string: X is the sum of part widths and Y the tallest part. It is
            /// fixed at construction, even though the font fields stay public.
            /// </summary>
            public readonly Vector2 measurement = Vector2.Zero;

            private List<FormattedStringPart> formattedString = new List<FormattedStringPart>();

            /// <summary>
            /// Example: "[[bold:5]] left" with a larger boldFont measures as the width of "5" in
            /// boldFont plus " left" in mainFont, with the bold height as Y.
            /// </summary>
            public FormattedString(string wholeString, SpriteFont mainFont, SpriteFont boldFont, Color mainColor,
                Color highlightedColor)
            {
                this.mainFont = mainFont;
                this.boldFont = boldFont;

                this.mainColor = mainColor;
                this.highlightedColor = highlightedColor;

                ParseString(wholeString);

                measurement = Vector2.Zero;

                foreach (FormattedStringPart stringPart in formattedString)
                {
                    Vector2 localMeasurement = stringPart.bold ? boldFont.MeasureString(stringPart.text) : mainFont.MeasureString(stringPart.text);

                    measurement.X += localMeasurement.X;

                    if (measurement.Y < localMeasurement.Y)
                        measurement.Y = localMeasurement.Y;
                }
            }

            /// <summary>
            /// Single-font form: bold parts use the same font and both colors keep their White
            /// initializers, so markup here only changes strike-through.
            /// </summary>
            public FormattedString(string wholeString, SpriteFont mainFont)
            {
                this.mainFont = this.boldFont = mainFont;

                ParseString(wholeString);

                measurement = Vector2.Zero;

                foreach (FormattedStringPart stringPart in formattedString)
                {
                    Vector2 localMeasurement = stringPart.bold ? boldFont.MeasureString(stringPart.text) : mainFont.MeasureString(stringPart.text);

                    measurement.X += localMeasurement.X;

                    if (measurement.Y < localMeasurement.Y)
                        measurement.Y = localMeasurement.Y;
                }
            }

            /// <summary>
            /// Walks the string one match at a time, adding the plain text before each tag, then
            /// the tag's part, then cutting the processed prefix off actualString. Example with "ab
            /// [[bold:X]] cd": the match "bold:X" is at index 5, so m.Index - 2 = 3 gives plain "ab
            /// ". The tag gives bold "X", and cutting at 5 + 6 + 2 = 13 leaves " cd" as the final
            /// plain part.
            /// </summary>
            private void ParseString(string wholeString)
            {
                string actualString = wholeString;
                int indexOffset = 0;

                // Ends once actualString is empty; a null or empty input adds no parts, so
                // measurement stays zero.
                while (!string.IsNullOrEmpty(actualString))
                {
                    Match m = regexPattern.Match(actualString);

                    if (m.Success)
                    {
                        // indexOffset tracks where actualString starts inside wholeString, so this
                        // slice is the text before "[[" in actualString. A tag at the very start
                        // yields an empty plain part, which measures zero wide.
                        string nonformattedPart = wholeString.Substring(indexOffset, m.Index - 2);
                        formattedString.Add(new FormattedStringPart(nonformattedPart, false, false, false));

                        // The text before the first colon is the flag list and the segment after
                        // it is the displayed text.
                        string[] formattedParts = m.Value.Split(':');
                        formattedString.Add(new FormattedStringPart(formattedParts[1], formattedParts[0].Contains("highlighted"), formattedParts[0].Contains("bold"), formattedParts[0].Contains("crossed")));

                        indexOffset += m.Index + m.Length + 2;
                        int idx = m.Index + m.Length + 2;
                        actualString = actualString.Substring(idx);
                    }
                    else
                    {
                        formattedString.Add(new FormattedStringPart(actualString, false, false, false));
                        actualString = "";
                    }
                }
            }

            /// <summary>
            /// Draws left-aligned from xPosition with yPosition as the top, rounding each part to
            /// whole pixels. With shadow, a black copy goes 1 px right and down first, so the
            /// colored text lands on top of it.
            /// </summary>
            public void Draw(BatchManager batches, float xPosition, float yPosition, bool shadow)
            {
                batches.BeginText();

                float currentX = xPosition;

                foreach (FormattedStringPart stringPart in formattedString)
                {
                    Vector2 localMeasurement = stringPart.bold ? boldFont.MeasureString(stringPart.text) : mainFont.MeasureString(stringPart.text);

                    if (shadow)
                        batches.DrawText(stringPart.bold ? boldFont : mainFont, stringPart.text, (new Vector2(currentX, yPosition)).ReturnRound() + new Vector2(1, 1), Color.Black);

                    batches.DrawText(stringPart.bold ? boldFont : mainFont, stringPart.text, (new Vector2(currentX, yPosition)).ReturnRound(), stringPart.highlighted ? highlightedColor : mainColor);

                    // The strike bar spans the part's width, is an eighth of its height thick and
                    // starts 1 px above its vertical middle; it is drawn in a sprite batch opened
                    // inside the text batch.
                    if (stringPart.crossed)
                    {
                        batches.BeginFastSpritePixel();
                        backgroundSprite.Draw(new Vector2(currentX, yPosition + localMeasurement.Y * 0.5f - 1), Color.Red, new Vector2(localMeasurement.X, localMeasurement.Y * 0.125f));
                        batches.EndFastSpritePixel();
                    }

                    currentX += localMeasurement.X;
                }

                batches.EndText();
            }

            /// <summary>
            /// Same as Draw without a shadow, but it starts half the total width left of xPosition
            /// so the string is centered horizontally; yPosition stays the top edge.
            /// </summary>
            public void DrawCentered(BatchManager batches, float xPosition, float yPosition)
            {

                batches.BeginText();

                float currentX = xPosition - measurement.X / 2;

                foreach (FormattedStringPart stringPart in formattedString)
                {
                    Vector2 localMeasurement = stringPart.bold ? boldFont.MeasureString(stringPart.text) : mainFont.MeasureString(stringPart.text);
                    batches.DrawText(stringPart.bold ? boldFont : mainFont, stringPart.text, (new Vector2(currentX, yPosition)).ReturnRound(), stringPart.highlighted ? highlightedColor : mainColor);

                    if (stringPart.crossed)
                    {
                        batches.BeginFastSpritePixel();
                        backgroundSprite.Draw(new Vector2(currentX, yPosition + localMeasurement.Y * 0.5f - 1), Color.Red, new Vector2(localMeasurement.X, localMeasurement.Y * 0.125f));
                        batches.EndFastSpritePixel();
                    }


                    currentX += localMeasurement.X;
                }

                batches.EndText();
            }

            /// <summary>
            /// Centers the string on both axes inside destRectangle and always adds the 1 px
            /// shadow. Example: a 100x40 rectangle at (10,20) and text measuring 60x16 give a
            /// center of (60,40) and a start at (30,32).
            /// </summary>
            public void DrawCenteredRectangle(BatchManager batches, Rectangle destRectangle)
            {
                Vector2 rectangleCenter = destRectangle.Location.ToVector2() + destRectangle.Size.ToVector2() * 0.5f;

                float xPos = rectangleCenter.X - measurement.X * 0.5f;
                float yPos = rectangleCenter.Y - measurement.Y * 0.5f;

                batches.BeginText();

                foreach (FormattedStringPart stringPart in formattedString)
                {
                    Vector2 localMeasurement = stringPart.bold ? boldFont.MeasureString(stringPart.text) : mainFont.MeasureString(stringPart.text);

                    batches.DrawText(stringPart.bold ? boldFont : mainFont, stringPart.text, (new Vector2(xPos, yPos)).ReturnRound() + new Vector2(1, 1), Color.Black);
                    batches.DrawText(stringPart.bold ? boldFont : mainFont, stringPart.text, (new Vector2(xPos, yPos)).ReturnRound(), stringPart.highlighted ? highlightedColor : mainColor);

                    if (stringPart.crossed)
                    {
                        batches.BeginFastSpritePixel();
                        backgroundSprite.Draw(new Vector2(xPos, yPos + localMeasurement.Y * 0.5f - 1), Color.Red, new Vector2(localMeasurement.X, localMeasurement.Y * 0.125f));
                        batches.EndFastSpritePixel();
                    }

                    xPos += localMeasurement.X;
                }

                batches.EndText();
            }


        }

        /// <summary>
        /// Scrolls a row of Reel/reel sprites along the bottom edge, moving each sprite back to the
        /// start of the row once it passes the row's end.
        /// </summary>
        private class Reel
        {
            private class ReelElement
            {
                public Sprite sprite;
            }

            private ReelElement[] reel;
            /// <summary>
            /// Gap in pixels between reel sprites, and between the reel and the bottom edge.
            /// </summary>
            private const int reelOffset = 10;
            private int reelStart = 0;
            private int reelWidth = 0;
            private int reelHeight = 0;
            private EngineSystem engine;

            private double offset;

            public float ReelUpperEdge { get; private set; }

            public Reel(EngineSystem engine)
            {
                this.engine = engine;

                reel = new ReelElement[engine.Sprites["Reel/reel"].Count];

                int reelCount = engine.Sprites["Reel/reel"].Count;
                // These locals shadow the fields: here reelWidth and reelHeight are the sprite
                // size, while this.reelWidth becomes the row length and this.reelHeight the y the
                // row is drawn at.
                int reelWidth = (int)engine.Sprites["Reel/reel"][0].Width;
                int reelHeight = (int)engine.Sprites["Reel/reel"][0].Height;

                reelStart = (int)(engine.PixelWidth / 2.0f - reelCount / 2.0f * (reelWidth + reelOffset));
                this.reelHeight = (int)(engine.PixelHeight - reelOffset - reelHeight / 2.0f);
                this.reelWidth = (reelWidth + reelOffset) * reelCount;

                for (int i = 0; i < reel.Length; i++)
                {
                    ReelElement element = new ReelElement();
                    element.sprite = engine.Sprites["Reel/reel"][i];

                    reel[i] = element;
                }

                ReelUpperEdge = this.reelHeight - reelHeight / 2.0f;
            }

            private double reelSpeed = 40;

            /// <summary>
            /// Moves 40/60 px per call, 40 px per second at 60 updates a second, and subtracting
            /// one row width keeps offset from exceeding reelWidth.
            /// </summary>
            public void Update()
            {
                offset += reelSpeed * (1.0 / 60.0);

                if (offset > this.reelWidth)
                    offset -= this.reelWidth;
            }

            /// <summary>
            /// Each sprite sits at its slot position plus the shared offset, and a position past
            /// the row width moves back by one row width. A single subtraction is enough because
            /// both the offset and the slot position are at most one row width.
            /// </summary>
            public void Draw(BatchManager batches)
            {
                batches.BeginFastSpritePixel();

                for (int i = 0; i < reel.Length; i++)
                {
                    ReelElement element = reel[i];

                    double currentX = offset + i * (element.sprite.Width + reelOffset);

                    if (currentX > reelWidth)
                    {
                        currentX -= reelWidth;
                    }

                    element.sprite.Draw(new Vector2((float)(reelStart + currentX), reelHeight), Color.White);
                }

                batches.EndFastSpritePixel();
            }
        }

        private EngineSystem engine;

        /// <summary>
        /// Animation clock in seconds, advanced by Draw; it drives the tongue wobble, the jaw drift
        /// and the selection pulse.
        /// </summary>
        private double time;
        /// <summary>
        /// Counts Update calls; DrawLoadIcon derives the spinner frame from it.
        /// </summary>
        private int frame;

        /// <summary>
        /// Loads every sprite the screen uses up front, hands the fill sprite to FormattedString,
        /// and starts both tongues straight out: the left one along +X and the right one along -X.
        /// </summary>
        public PurchaseScreen(EngineSystem engine)
        {
            this.engine = engine;

            initAnimation = new SweepFloat(engine, 0, 2.0f) { target = 1.0f };

            menuTeethMiddle = engine.Sprites["MenuJaw/menu_teeth_middle"].Sprite;

            menuTeethBackground0 = engine.Sprites["MenuJaw/menu_teeth_background_0"].Sprite;
            menuTeethBackground1 = engine.Sprites["MenuJaw/menu_teeth_background_1"].Sprite;
            menuTeethBackground2 = engine.Sprites["MenuJaw/menu_teeth_background_2"].Sprite;

            menuMouthsBackground = engine.Sprites["MenuJaw/menu_mouths_background"].Sprite;

            menuTongue = engine.Sprites["MenuJaw/menu_tongue"];

            loadIcon = engine.Sprites["Menu/load_icon"];

            backgroundSprite = engine.Sprites["Menu/menu_background_opaque"].Sprite;

            walletSprite = engine.Sprites["Touch/wallet"].Sprite;
            priceTagSprite = engine.Sprites["Touch/discount_tag"].Sprite;

            FormattedString.backgroundSprite = backgroundSprite;

            oldTongueAngles = new Vector2[2, menuTongue.Count];
            tongueAngles = new Vector2[2, menuTongue.Count];
            tongueTip = new Vector2[2];


            for (int t = 0; t < 2; t++)
            {
                // tongueAngles has two rows, so Length / 2 is the segment count.
                for (int i = 0; i < tongueAngles.Length / 2; i++)
                {
                    oldTongueAngles[t, i] = t == 0 ? Vector2.UnitX : -Vector2.UnitX;
                    tongueAngles[t, i] = t == 0 ? Vector2.UnitX : -Vector2.UnitX;
                }

                tongueTip[t] = Vector2.Zero;
            }

            reel = new Reel(engine);

            controlScheme = new KeyCombinationScheme(engine.KeyCombinationManager);
            controlScheme.Build(up1, down1, select1, up2, down2, left1, left2, right1, right2, back1);

            buttonDelay = new Stopwatch();

            remoteConfig = new RemoteConfig();
        }


        public void Update()
        {
            frame++;

            initAnimation.ProcessLinearInUpdate();
            reel.Update();

            if (Mode == PurchaseScreenMode.PAYWALL)
            {

                // The tongues only move in paywall mode, the only mode that draws them.
                for (int t = 0; t < 2; t++)
                {

                    // Aims from the tip drawn last frame toward a point centered horizontally a
                    // fifth of the way down, offset by a Lissajous wobble of up to 112 px per axis
                    // (40 * 2.8).
                    Vector2 desiredDirection =
                        (new Vector2(engine.PixelWidth / 2.0f, engine.PixelHeight / 5.0f)) - tongueTip[t];

                    desiredDirection += new Vector2(40.0f * EngineMath.QuickCos(time * 17.3f),
                        40.0f * EngineMath.QuickSin(time * 9.5f)) * 2.8f;

                    desiredDirection = desiredDirection.SafeNormalize();

                    // Runs from the last segment to the first: each turns 18% of the way toward
                    // the direction handed down from the segment after it, and its new angle
                    // becomes the target for the one before. The bend therefore ripples from the
                    // tip toward the root, lagging more at each step.
                    for (int i = tongueAngles.Length / 2 - 1; i >= 0; i--)
                    {
                        oldTongueAngles[t, i] = tongueAngles[t, i];
                        desiredDirection = tongueAngles[t, i] + (desiredDirection - tongueAngles[t, i]) * 0.18f;
                        desiredDirection = desiredDirection.SafeNormalize();
                        tongueAngles[t, i] = desiredDirection;
                    }
                }
            }

            // While a task runs, input is not read at all, so no button can fire again until the
            // task finishes.
            if (IsProcessing)
                return;

            // Refreshes engine input, the combination manager and this scheme in that order before
            // anything below reads IsTriggered.
            engine.Input.UpdateInPhysicsFrame(Microsoft.Xna.Framework.Input.GamePadDeadZone.Circular, true);
            engine.KeyCombinationManager.Update();
            controlScheme.Poll();

            TouchCollection touches = TouchPanel.GetState();

            // Any touch switches the engine to touch input, which also hides the gamepad selection
            // frame in DrawSelection.
            if (touches.Any())
            {
                engine.Input.SetTypeUsed(InputType.TOUCH);
            }


            if (engine.Input.IsInputType(InputType.TOUCH))
            {
                if (touches.Any())
                {
                    // Only the first touch is used: actions fire on release, while a held touch
                    // only moves the highlight.
                    TouchLocation touch = touches[0];

                    if (touch.State == TouchLocationState.Released)
                    {
                        // The release that closes the popup does nothing else. If a purchase has
                        // been stored meanwhile, the engine restarts unless it is already loading,
                        // and the screen closes.
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessage = "";

                            if (engine.Settings.gamePurchased.Value)
                            {
                                if (!engine.IsLoading)
                                    engine.Restart();


                                Close();
                            }

                            return;
                        }


                        Vector2 position = engine.Input.ConvertTouchPositionToNativeResolution(touch.Position);

                        // Checked in this order against rectangles from the last Draw; those not
                        // drawn in the current mode are zeroed, so they cannot match.
                        if (screenStartDemoRectangle.Contains(position))
                        {
                            engine.LoadLevel("demo");
                            return;
                        }

                        if (screenNoThanksButtonRectangle.Contains(position))
                        {
                            Close();
                            return;
                        }

                        if (screenBuyButtonRectangle.Contains(position))
                        {

                            // Started without awaiting; it sets IsProcessing before its first
                            // await, so the next Update already skips input.
                            ProcessPurchase();
                            return;
                        }




                        if (screenRestorePurchaseRectangle.Contains(position))
                        {
                            RestorePurchase();
                            return;
                        }

                        if (screenLaterButtonRectangle.Contains(position))
                        {
                            ScheduleNotification();
                            return;
                        }

                    }
                    else
                        touchPosition = engine.Input.ConvertTouchPositionToNativeResolution(touch.Position);

                }
                else
                    touchPosition = new Vector2(-1, -1);
            }
            else
            {
                // Started on first use, so the 250 ms debounce counts from the first gamepad frame
                // after opening or after Close reset it.
                if (!buttonDelay.IsRunning)
                    buttonDelay.Start();


                if (Mode == PurchaseScreenMode.PREDEMO)
                    ProcessPreDemoGamepadInput();
                else
                    ProcessPaywallGamepadInput();

            }
        }

        /// <summary>
        /// GetProductInfo runs without being awaited, so the first frames draw the buy button
        /// without a price until the store answers.
        /// </summary>
        public void Open(PurchaseScreenMode mode)
        {
            Mode = mode;
            IsActive = true;

            GetProductInfo();
        }

        /// <summary>
        /// Returns the screen to its unopened state: prices, popup, hit areas, selection indices
        /// and the debounce timer. The next Open then starts on the buy button with a fresh price
        /// lookup.
        /// </summary>
        public void Close()
        {
            IsActive = false;

            IsProcessing = false;

            IsConnected = false;

            currentPrice = new Price();
            mainPrice = new Price();

            errorMessage = "";
            touchPosition = new Vector2(-1, -1);
            screenBuyButtonRectangle = new Rectangle();
            screenNoThanksButtonRectangle = new Rectangle();
            screenLaterButtonRectangle = new Rectangle();
            screenRestorePurchaseRectangle = new Rectangle();
            screenStartDemoRectangle = new Rectangle();
            screenExternalBuyButtonRectangle = new Rectangle();

            controlScheme.Reset();
            preDemoSelectionIndex = 0;
            paywallSelectionIndex = 0;

            buttonDelay.Stop();
            buttonDelay.Reset();
        }

        /// <summary>
        /// price is the display text, such as "4.99 USD"; value is the store price in micros,
        /// millionths of the currency unit.
        /// </summary>
        private struct Price
        {
            public string price;
            public long value;
        }


        /// <summary>
        /// Product id used for the price lookup, the purchase, restore and the unlock check.
        /// </summary>
        private const string skuName = "Carrion_Premium";

        private Price currentPrice;
        private Price mainPrice;

        /// <summary>
        /// Percent discount from remote config, 0 meaning none; DrawPriceTag skips the tag at 0 and
        /// GetPriceString adds the struck-out price only above 0.
        /// </summary>
        private int discount = 0;

        /// <summary>
        /// Clears the old values first, so a failed lookup leaves no price; any exception is
        /// swallowed and the buttons just show no price.
        /// </summary>
        private async Task GetProductInfo()
        {
            IInAppBilling billing = CrossInAppBilling.Current;

            try
            {
                currentPrice = new Price();
                mainPrice = new Price();
                discount = 0;
                string currencyCode = "";

                string[] productIds = new string[] { skuName };

                if(await billing.ConnectAsync(true) && await billing.GetProductInfoAsync(ItemType.InAppPurchase, productIds) is { } products)
                {
                    foreach (InAppBillingProduct product in products)
                    {
                        if (product.ProductId == skuName)
                        {
                            // Example: a MicrosPrice of 4,990,000 gives 4.99 and the text "4.99
                            // USD" for a USD product; ToString uses the current culture, so the
                            // separator may be a comma.
                            currentPrice.value = product.MicrosPrice;
                            currentPrice.price = (currentPrice.value / 1000000.0f).ToString("0.00");

                            currentPrice.price += " " + product.CurrencyCode;
                            currencyCode = product.CurrencyCode;
                        }
                    }

                    // Only a discount strictly between 0 and 100 produces a pre-discount price:
                    // the store price is taken as already discounted and divided by the remaining
                    // share. Example: 4,990,000 micros at 50% gives 4,990,000 / 0.5 = 9,980,000,
                    // shown as "9.98". The value 100 is excluded because it would divide by zero.
                    discount = await remoteConfig.GetRemoteConfig();
                    if (discount > 0 && discount < 100)
                    {
                        float discountMultiplier = discount / 100.0f;
                        mainPrice.value = (long)(currentPrice.value / (1.0f - discountMultiplier));
                        mainPrice.price = (mainPrice.value / 1000000.0f).ToString("0.00") + " " + currencyCode;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Disconnects on every path, including after a failed connect or a thrown error.
                await billing.DisconnectAsync();
            }

        }

        /// <summary>
        /// Sets IsProcessing before its first await, so the Update that started it already blocks
        /// further presses. Every failure shows the translated purchase error in the popup.
        /// </summary>
        private async Task ProcessPurchase()
        {
            string purchaseErrorString = engine.Localization.Translate(UILocalization.PURCHASE_ERROR_MESSAGE);

            IsProcessing = true;

            // try to connect to billing service
            IInAppBilling billing = CrossInAppBilling.Current;

            try
            {
                if (!await billing.ConnectAsync(true))
                {
                    errorMessage = purchaseErrorString;
                    return;
                }

                InAppBillingPurchase purchase = await billing.PurchaseAsync(skuName, ItemType.InAppPurchase);

                if (purchase == null)
                {
                    // did not purchase
                    errorMessage = purchaseErrorString;
                    return;
                }
                else if (purchase.State == PurchaseState.Purchased)
                {
                    // Stores the unlock in settings, and the success text appears in the same
                    // popup used for errors. Dismissing it restarts the engine because
                    // gamePurchased is now true. Any other purchase state sets no message, and the
                    // screen returns to its buttons.
                    engine.Settings.gamePurchased.Value = true;
                    engine.Settings.gamePurchased.Apply();
                    engine.Settings.Apply();

                    errorMessage = engine.Localization.Translate(UILocalization.PURCHASE_SUCCESS_MESSAGE);

                }
            }
            catch (InAppBillingPurchaseException)
            {
                errorMessage = purchaseErrorString;
                return;
            }
            catch (Exception)
            {
                errorMessage = purchaseErrorString;
                return;
            }
            finally
            {

                // use regardless if fails or not, success or not, just to end the connection
                await billing.DisconnectAsync();

                // Cleared only after disconnecting, so the spinner covers the whole store
                // exchange.
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Looks for the product among the account's existing purchases. On a match it stores the
        /// unlock, restarts the engine unless it is loading and closes with no popup; otherwise it
        /// shows the restore error.
        /// </summary>
        private async Task RestorePurchase()
        {
            string restoreErrorString = engine.Localization.Translate(UILocalization.RESTORE_ERROR_MESSAGE);

            IsProcessing = true;
            // try to connect to billing service
            IInAppBilling billing = CrossInAppBilling.Current;

            try
            {
                if (!await billing.ConnectAsync(true))
                {
                    errorMessage = restoreErrorString;
                }

                // get all the current purchases made for the selected type
                IEnumerable<InAppBillingPurchase> items = await billing.GetPurchasesAsync(ItemType.InAppPurchase);

                // check for null or just use the data returned
                if (items?.Any(p => p.ProductId == skuName) == true)
                {
                    engine.Settings.gamePurchased.Value = true;
                    engine.Settings.gamePurchased.Apply();
                    engine.Settings.Apply();

                    if (!engine.IsLoading)
                        engine.Restart();
                    
                    Close();

                    return;
                }
                else
                {
                    errorMessage = restoreErrorString;
                }

            }
            catch (Exception)
            {
                errorMessage = restoreErrorString;
                return;
            }
            finally
            {

                // use regardless if fails or not, success or not, just to end the connection
                await billing.DisconnectAsync();

                IsProcessing = false;
            }
        }

        /// <summary>
        /// Asks the store whether the game is owned; if so it is stored as purchased. No connection,
        /// no answer or an error counts as not owned, so the game stays locked.
        /// </summary>
        public async Task<bool> CheckIfGameUnlocked()
        {
            IInAppBilling billing = CrossInAppBilling.Current;

            try
            {
                if (!await billing.ConnectAsync(true))
                    return false;

                IEnumerable<InAppBillingPurchase> items = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                // "!= true" treats a null result the same as a list without the product.
                if (items?.Any(p => p.ProductId == skuName) != true)
                    return false;

                engine.Settings.gamePurchased.Value = true;
                engine.Settings.gamePurchased.Apply();
                engine.Settings.Apply();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                await billing.DisconnectAsync();
            }
        }

        /// <summary>
        /// Schedules one local reminder 24 hours from now in local time, then closes the screen;
        /// where notifications are unsupported it only closes.
        /// </summary>
        private async Task ScheduleNotification()
        {
            IsProcessing = true;

            if (LocalNotificationCenter.Current.IsSupported)
            {
                var request = new NotificationRequest
                {
                    NotificationId = 2137,
                    Title = engine.Localization.Translate(UILocalization.NOTIFICATION_TITLE),
                    Description = engine.Localization.Translate(UILocalization.NOTIFICATION_DECRIPTION),
                    BadgeNumber = 1,
                    Schedule = new NotificationRequestSchedule
                    {
                        NotifyTime = DateTime.Now.AddDays(1),
                    }
                };

                // When notifications are off, it asks for permission without awaiting the answer,
                // waits a fixed 2 seconds and then shows the request whatever the answer was.
                var areNotificationsEnabled = await LocalNotificationCenter.Current.AreNotificationsEnabled();
                if (!areNotificationsEnabled)
                {

                    LocalNotificationCenter.Current.RequestNotificationPermission();
                    await Task.Delay(2000);
                    await LocalNotificationCenter.Current.Show(request);
                }
                else
                {
                    await LocalNotificationCenter.Current.Show(request);
                }

            }

            IsProcessing = false;

            Close();

        }

        /// <summary>
        /// Triggers are read before the debounce check, so presses inside the 250 ms window are
        /// dropped, not queued.
        /// </summary>
        private void ProcessPreDemoGamepadInput()
        {
            bool up = up1.IsTriggered || up2.IsTriggered;
            bool down = down1.IsTriggered || down2.IsTriggered;
            bool select = select1.IsTriggered;

            if (buttonDelay.ElapsedMilliseconds <= 250)
                return;

            if (up || down || select)
                buttonDelay.Restart();

            //SELECTION

            if (!string.IsNullOrEmpty(errorMessage))
            {
                // Only select dismisses the popup here; up and down fall through and still move
                // the selection behind it.
                if (select)
                {
                    errorMessage = "";

                    if (engine.Settings.gamePurchased.Value)
                    {
                        if (!engine.IsLoading)
                            engine.Restart();
                    
                        Close();
                    }
                    
                    return;
                }
            }

            // With two entries, up from 0 wraps to 1 and down from 1 wraps back to 0.
            if (up)
            {
                preDemoSelectionIndex--;

                if (preDemoSelectionIndex < 0)
                    preDemoSelectionIndex = 1;
            }

            if (down)
            {
                preDemoSelectionIndex = (preDemoSelectionIndex + 1) % 2;
            }

            // Entry 0 loads the demo level and entry 1 starts a purchase.
            if (select)
            {
                if (preDemoSelectionIndex == 0)
                {
                    engine.LoadLevel("demo");
                }
                else
                    ProcessPurchase();
            }
        }

        /// <summary>
        /// Same debounce as the pre-demo handler, plus back, which dismisses the popup or closes
        /// the screen.
        /// </summary>
        private void ProcessPaywallGamepadInput()
        {

            bool up = up1.IsTriggered || up2.IsTriggered;
            bool down = down1.IsTriggered || down2.IsTriggered;
            bool left = left1.IsTriggered || left2.IsTriggered;
            bool right = right1.IsTriggered || right2.IsTriggered;

            bool select = select1.IsTriggered;
            bool back = back1.IsTriggered;

            if (buttonDelay.ElapsedMilliseconds <= 250)
                return;

            if (up || down || select || left || right || back)
                buttonDelay.Restart();

            //SELECTION

            if (!string.IsNullOrEmpty(errorMessage) && (select || back))
            {
                // Select and back both dismiss the popup; with the purchase stored, dismissing it
                // restarts the engine unless loading and closes the screen.
                errorMessage = "";

                if (engine.Settings.gamePurchased.Value)
                {
                    if (!engine.IsLoading)
                        engine.Restart();
                    
                    Close();
                }
                
                return;
            }

            if (back)
            {
                Close();
                return;
            }

            //MOVEMENT

            if (up)
            {
        
                // Navigation follows the layout: buy on top, later (1) and no thanks (2) side by
                // side, restore at the bottom. Up from restore lands on no thanks, up from either
                // side button reaches buy, and up from buy wraps to restore.
                switch (paywallSelectionIndex)
                {
                    case 0: paywallSelectionIndex = 3; break;
                    case 1: paywallSelectionIndex = 0; break;
                    case 2: paywallSelectionIndex = 0; break;
                    case 3: paywallSelectionIndex = 2; break;
                }
            }

            if (down)
            {
                // Down mirrors up: buy goes to later, either side button goes to restore, and
                // restore wraps to buy.
                switch (paywallSelectionIndex)
                {
                    case 0: paywallSelectionIndex = 1; break;
                    case 1: paywallSelectionIndex = 3; break;
                    case 2: paywallSelectionIndex = 3; break;
                    case 3: paywallSelectionIndex = 0; break;
                }
            }

            if (left)
            {
                // Left and right both swap between the two side buttons and do nothing on buy or
                // restore.
                switch (paywallSelectionIndex)
                {
                    case 1: paywallSelectionIndex = 2; break;
                    case 2: paywallSelectionIndex = 1; break;
                }
            }

            if (right)
            {
                switch (paywallSelectionIndex)
                {
                    case 1: paywallSelectionIndex = 2; break;
                    case 2: paywallSelectionIndex = 1; break;
                }
            }

            if (select)
            {
                // Each index triggers its own button's action: purchase, reminder, close, restore.
                switch (paywallSelectionIndex)
                {

                    case 0:
                        ProcessPurchase();
                        break;
                    case 1:
                        ScheduleNotification();
                        break;
                    case 2:
                        Close();
                        break;
                    case 3:
                        RestorePurchase();
                        break;
                }
            }

        }

        /// <summary>
        /// Advances time from gameTime, or copies engine.time when none is passed. It then draws
        /// the active layout, then the processing tint and spinner, then the popup on top. The
        /// layout methods also write the hit rectangles that the next Update tests.
        /// </summary>
        public void Draw(GameTime gameTime, BatchManager batches)
        {
            if (gameTime != null)
                time += gameTime.ElapsedGameTime.TotalSeconds;
            else
                time = engine.time;

            if (IsActive)
            {
                if (Mode == PurchaseScreenMode.PAYWALL)
                {
                    // Paywall mode has no start-demo button, so its rectangle is cleared to keep
                    // taps from reaching it.
                    screenStartDemoRectangle = new Rectangle();

                    DrawJaws(batches);

                    reel.Draw(batches);

                    // The tongues start 20 px beyond each side of the screen at the reel's top
                    // edge, and are drawn after the reel so they cover it.
                    DrawTongue(batches, new Vector2(-20, reel.ReelUpperEdge), 0);
                    DrawTongue(batches, new Vector2(engine.PixelWidth + 20, reel.ReelUpperEdge), 1);

                    // DrawDLCPrompt and DrawRestorePurchase position themselves from rectangles
                    // DrawButtonPrompts has just written, so this order matters; DrawSelection
                    // comes last so its frame sits on top.
                    DrawFreeDemo(batches);
                    DrawButtonPrompts(batches);
                    DrawDLCPrompt(batches);
                    DrawRestorePurchase(batches);

                    DrawSelection(batches);
                }
                else
                {
                    // Clears the paywall-only hit areas; DrawPreDemo writes the buy and start-demo
                    // rectangles itself.
                    screenNoThanksButtonRectangle = new Rectangle();
                    screenLaterButtonRectangle = new Rectangle();
                    screenRestorePurchaseRectangle = new Rectangle();



                    DrawJaws(batches);
                    DrawPreDemo(batches);

                    DrawSelection(batches);

                }
            }

            if (IsProcessing)
            {
                DrawTint(batches);
                DrawLoadIcon(batches);

            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                DrawTint(batches);

                batches.BeginFastSpritePixel();
                // The popup band spans the full width and a third of the height, centered
                // vertically; the message sits 20 px above the middle and OK 20 px below it.
                var popupSize = new Vector2(engine.PixelWidth, engine.PixelHeight / 3f);
                var popupLocation = new Vector2(0, engine.PixelHeight / 2f - popupSize.Y / 2);
                backgroundSprite.Draw(popupLocation, new Color(0f, 0f, 0f, 1.0f),
                    popupSize.X / backgroundSprite.Width, popupSize.Y / backgroundSprite.Height);
                batches.EndFastSpritePixel();

                var errorColor = new Color(252, 81, 81);
                FormattedString formatredError = new FormattedString(errorMessage, engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL),
                    engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), errorColor, errorColor);

                formatredError.DrawCentered(batches, engine.PixelWidth / 2.0f, engine.PixelHeight / 2.0f - 20);

                // OK is lerped halfway to Wheat while a finger is down, since touchPosition is
                // (-1,-1) only when no touch is held.
                FormattedString okString = new FormattedString("OK", engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE),
                    engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE), Color.Lerp(errorColor, Color.Wheat, touchPosition != new Vector2(-1, -1) ? 0.5f : 0.0f), Color.Lerp(errorColor, Color.Wheat, touchPosition != new Vector2(-1, -1) ? 0.5f : 0.0f));
                okString.DrawCentered(batches, engine.PixelWidth / 2.0f, engine.PixelHeight / 2.0f + 20);

            }

        }

        /// <summary>
        /// Shows one spinner frame per four updates (frame &gt;&gt; 2), cycling through loadIcon.
        /// It is placed at half the screen width minus half the sprite width, 20 px down, floored
        /// to whole pixels.
        /// </summary>
        public void DrawLoadIcon(BatchManager batches)
        {

            batches.BeginFastSprite();
            Sprite sprite = loadIcon.Sprite;

            Vector2 scaleSize = new Vector2(engine.PixelWidth / 2.0f - sprite.Width / 2, 20);
            Vector2 nativePlacingPosition = scaleSize.ReturnFloor();

            loadIcon[(frame >> 2) % loadIcon.Count].Draw(nativePlacingPosition, Color.White);

            batches.EndFastSprite();
        }

        /// <summary>
        /// Draws a buy button around a given center: an orange box with the purchase label, an
        /// optional gamepad Y-button glyph and the wallet icon. The box is recorded in BuyButton
        /// for hit-testing.
        /// </summary>
        public void DrawBuyButton(BatchManager batches, Vector2 center, bool highlight, bool showGlyph = false)
        {
            float glyphSizeX = 0.0f;

            Vector2 glyphSize = Vector2.Zero;
            ButtonGlyphDefinition glyphDefinition = null;
            if (showGlyph && engine.Input.IsInputType(InputType.GAMEPAD))
            {
                glyphDefinition = engine.ButtonGlyphs.GetButtonGlyph(GameKeyCode.PadY, engine.Input.GamepadVendor);

                glyphSize = glyphDefinition.Measure(engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), out glyphSizeX);
            }


            FormattedString text = new FormattedString(engine.Localization.Translate(UILocalization.MENU_PURCHASE_MOBILE),
                engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), Color.White,
                Color.White);


            float padding = 10.0f;

            // The contents plus a 20% margin; the content itself starts 10% of the width in from
            // the left edge.
            float sizeX = (text.measurement.X + padding + walletSprite.Width + glyphSize.X +
                           (glyphDefinition != null ? padding : 0.0f)) * 1.2f;

            // Keeps the button 10 px inside the right edge. Example: on a 640 px screen with
            // center.X 600 and sizeX 200, the right edge would be 700, so the center moves 60 px
            // left and then 10 more, to 530, and the button ends at 630.
            if (center.X + sizeX / 2 > engine.PixelWidth)
            {
                center.X -= ((center.X + sizeX / 2) - engine.PixelWidth);
                center.X -= 10;
            }


            float sizeY = text.measurement.Y * 2.0f;


            screenExternalBuyButtonRectangle = new Rectangle(
                (new Vector2(center.X - sizeX / 2, center.Y - sizeY / 2)).ReturnRound().ToPoint(),
                (new Vector2(sizeX, sizeY)).ReturnRound().ToPoint());
            batches.BeginFastSpritePixel();

            backgroundSprite.Draw(screenExternalBuyButtonRectangle.Location.ToVector2(),
                Color.Lerp(buyButtonColor, Color.Wheat, highlight ? 0.5f : 0.0f),
                screenExternalBuyButtonRectangle.Size.ToVector2());

            if (glyphDefinition != null)
            {
                glyphDefinition.animation[0].sprite[0].Draw(
                    (new Vector2(screenExternalBuyButtonRectangle.Location.X + sizeX * 0.1f, center.Y - glyphSize.Y / 3)).ReturnRound(),
                    Color.White);
            }

            // The wallet comes after the left margin, the glyph and its padding, the text and one
            // more padding.
            walletSprite.Draw(
                (new Vector2(screenExternalBuyButtonRectangle.Location.X + glyphSize.X +
                             (glyphDefinition != null ? padding : 0.0f) + sizeX * 0.1f + text.measurement.X + padding +
                             walletSprite.Width * 0.5f, center.Y)).ReturnRound(),
                Color.White);

            batches.EndFastSpritePixel();

            text.Draw(batches, screenExternalBuyButtonRectangle.Location.X + glyphSize.X + (glyphDefinition != null ? padding : 0.0f) + sizeX * 0.1f,
                center.Y - text.measurement.Y / 2, true);
        }

        /// <summary>
        /// Draws six jaw and teeth sprites around the screen center in the same gray. Each drifts a
        /// few pixels on sine and cosine waves of time, so the frame looks alive without depending
        /// on input.
        /// </summary>
        private void DrawJaws(BatchManager batches)
        {
            Color jawColor = new Color(0.71f, 0.71f, 0.71f);
            Vector2 center = new Vector2(engine.PixelWidth / 2.0f, engine.PixelHeight / 2.0f);

            batches.BeginFastSprite();

            menuMouthsBackground.DrawRotated(center + new Vector2(
                    5.0f * EngineMath.QuickCos(time * 1.5f),
                    7.0f * EngineMath.QuickSin(time * 2.0f)),
                0.0f, jawColor, 1.5f, 1.5f);

            menuTeethBackground1.DrawRotated(center + new Vector2(
                    300.0f + 5.0f * EngineMath.QuickCos(time * 1.5f),
                    0.0f),
                0.0f, jawColor, -1.5f, 1.5f);

            menuTeethBackground1.DrawRotated(center + new Vector2(
                    -300.0f + 5.0f * EngineMath.QuickSin(time * 2.0f),
                    0.0f),
                0.0f, jawColor, 1.5f, -1.5f);

            menuTeethBackground0.DrawRotated(center + new Vector2(
                    -300.0f,
                    -100.0f + 5.0f * EngineMath.QuickCos(time * 1.5f)),
                90.0f, jawColor, -1.5f, 1.5f);

            menuTeethMiddle.DrawRotated(center + new Vector2(
                260.0f, -100.0f + 10.0f * EngineMath.QuickSin(time)),
                45.5f, jawColor, 1.0f, 1.0f);

            menuTeethBackground1.DrawRotated(center + new Vector2(
                    0.0f,
                    220.0f + 5.0f * EngineMath.QuickSin(time * 2.0f)),
                42.0f, jawColor, 1.5f, -1.5f);

            batches.EndFastSprite();
        }

        /// <summary>
        /// Builds the tongue as a chain of quads, one per menuTongue sprite. Each segment starts at
        /// the previous end and runs along its interpolated angle for a length that grows from
        /// size0 to size1. It is thickness wide on each side of its axis, and the final end point
        /// is saved as the tip that Update aims from.
        /// </summary>
        private void DrawTongue(BatchManager batches, Vector2 center, int toungeIdx)
        {
            // Stays 0 while initAnimation is at or below 0.5, then grows to 1 as it reaches 1.
            // Example: 0.75 gives 0.5, so thickness 31, size0 4.5 and size1 8.5.
            float animationAmount = Math.Max(0.0f, initAnimation.current * 2.0f - 1.0f);

            // Returning here leaves tongueTip unchanged, so Update keeps aiming from the last
            // drawn tip, or from zero before any draw.
            if (animationAmount == 0.0f)
                return;

            float thickness = 25.0f + 12.0f * animationAmount;
            float size0 = 9.0f * animationAmount;
            float size1 = 17.0f * animationAmount;

            batches.BeginFastSprite();

            Vector2 oldVector = Vector2.Lerp(oldTongueAngles[toungeIdx, 0], tongueAngles[toungeIdx, 0], batches.lerp);
            // (y, -x) is the direction turned by a right angle, giving the sideways offset to the
            // quad's edge.
            Vector2 halfThickness = new Vector2(oldVector.Y, -oldVector.X) * thickness;

            int tongueSegments = menuTongue.Count;
            // This is the lerp step per segment, so the first segment uses size0 and the last uses
            // size1.
            float segments = 1.0f / (tongueSegments - 1);

            for (int i = 0; i < tongueSegments; i++)
            {
                float scale = MathHelper.Lerp(size0, size1, i * segments);

                Vector2 vector = Vector2.Lerp(oldTongueAngles[toungeIdx, i], tongueAngles[toungeIdx, i], batches.lerp);
                Vector2 halfThickness2 = new Vector2(vector.Y, -vector.X) * thickness;


                Vector2 a = center + vector * scale;

                // Reusing the previous segment's end edge as this segment's start edge keeps the
                // quads joined with no gaps.
                menuTongue[i].DrawQuad(center - halfThickness, a - halfThickness2, a + halfThickness2,
                    center + halfThickness, Color.White);

                center = a;

                oldVector = vector;
                halfThickness = halfThickness2;
            }
            
            tongueTip[toungeIdx] = center;

            batches.EndFastSprite();
        }


        /// <summary>
        /// Header text centered at 8% of the screen height; its bold markup uses the large font.
        /// </summary>
        private void DrawFreeDemo(BatchManager batches)
        {
            FormattedString text = new FormattedString(engine.Localization.Translate(UILocalization.PURCHASE_SCREEN_HEADER),
                engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE),
                new Color(1.0f, 0.65f, 0.68f),
                Color.White);

            text.DrawCentered(batches, engine.PixelWidth / 2.0f, engine.PixelHeight * 0.08f);
        }

        /// <summary>
        /// Lays out the three paywall buttons for this frame and writes their hit rectangles: buy
        /// at 14% of the height, later and no thanks side by side at 40%. Each is filled with its
        /// color and lerped toward Wheat under a held touch.
        /// </summary>
        private void DrawButtonPrompts(BatchManager batches)
        {

            SpriteFont fontSmall = engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL);
            SpriteFont fontLarge = engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE);

            // The price string carries [[...]] markup, so the price renders bold in the large
            // font; with no price known yet, the label just ends in "!".
            FormattedString buyFormattedString = new FormattedString(engine.Localization.Translate(UILocalization.PURCHASE_SCREEN_BUY_BUTTON) + (string.IsNullOrEmpty(currentPrice.price) ? "!" : " (" + GetPriceString() + ")!"),
                 engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE),
                Color.White,
                Color.White);


            batches.BeginFastSpritePixel();

            Vector2 center = new Vector2(engine.PixelWidth / 2.0f, engine.PixelHeight / 2.0f);

            float padding = 10;

            float width = buyButtonRectangle.Width;
            // The buy button is always 40 px wider than its label, while its height stays 50 from
            // buyButtonRectangle.
            width = buyFormattedString.measurement.X + 40;

            screenBuyButtonRectangle = new Rectangle((int)(center.X - width / 2.0f), (int)(engine.PixelHeight*0.14f), (int)width,
                buyButtonRectangle.Size.Y);

            FormattedString laterFormattedString = new FormattedString(engine.Localization.Translate(UILocalization.PURCHASE_SCREEN_LATER_BUTTON), fontSmall);

            width = laterButtonRectangle.Size.X;
            if (laterFormattedString.measurement.X > width)
                width = laterFormattedString.measurement.X * 1.1f;

            // Later ends 5 px left of center and no thanks starts 5 px right of it. Each is at
            // least 133 px wide, or 10% wider than its label when that is wider; a 150 px label
            // gives 165 px.
            screenLaterButtonRectangle = new Rectangle((int)(center.X - width - padding / 2.0f), (int)(engine.PixelHeight*0.4f), (int)width,
                laterButtonRectangle.Size.Y);

            FormattedString noThanksStringFormatted = new FormattedString(engine.Localization.Translate(UILocalization.PURCHASE_SCREEN_NO_THANKS_BUTTON), fontSmall);

            width = noThanksButtonRectangle.Size.X;

            if (noThanksStringFormatted.measurement.X > width)
                width = noThanksStringFormatted.measurement.X * 1.1f;

            screenNoThanksButtonRectangle = new Rectangle((int)(center.X + padding / 2.0f), (int)(engine.PixelHeight*0.4f), (int)width,
                noThanksButtonRectangle.Size.Y);



            backgroundSprite.Draw(screenBuyButtonRectangle.Location.ToVector2(),
                Color.Lerp(buyButtonColor, Color.Wheat, screenBuyButtonRectangle.Contains(touchPosition) ? 0.5f : 0.0f), screenBuyButtonRectangle.Size.ToVector2());

            backgroundSprite.Draw(screenNoThanksButtonRectangle.Location.ToVector2(),
                Color.Lerp(noThanksButtonColor, Color.Wheat, screenNoThanksButtonRectangle.Contains(touchPosition) ? 0.5f : 0.0f), screenNoThanksButtonRectangle.Size.ToVector2());

            backgroundSprite.Draw(screenLaterButtonRectangle.Location.ToVector2(),
                Color.Lerp(noThanksButtonColor, Color.Wheat, screenLaterButtonRectangle.Contains(touchPosition) ? 0.5f : 0.0f), screenLaterButtonRectangle.Size.ToVector2());
            batches.EndFastSpritePixel();

            buyFormattedString.DrawCenteredRectangle(batches, screenBuyButtonRectangle);

            laterFormattedString.DrawCenteredRectangle(batches, screenLaterButtonRectangle);
            noThanksStringFormatted.DrawCenteredRectangle(batches, screenNoThanksButtonRectangle);

            // The discount tag hangs from the buy button's top-right corner.
            DrawPriceTag(batches, screenBuyButtonRectangle.Location.ToVector2() + new Vector2(screenBuyButtonRectangle.Size.X, 0.0f));

        }

        private void DrawDLCPrompt(BatchManager batches)
        {
            FormattedString dlcText = new FormattedString(engine.Localization.Translate(UILocalization.PURCHASE_SCREEN_DLC_PROMPT),
                engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE),
                new Color(1.000f, 0.518f, 0.008f),
                Color.White);

            // Placed 5 px under the buy button, so it relies on DrawButtonPrompts having run this
            // frame.
            dlcText.DrawCentered(batches, engine.PixelWidth / 2.0f, screenBuyButtonRectangle.Location.Y + screenBuyButtonRectangle.Size.Y + 5.0f);
        }


        /// <summary>
        /// Centered 25 px below the row of later and no-thanks buttons, twice the label's height
        /// tall and 10% wider than the label.
        /// </summary>
        private void DrawRestorePurchase(BatchManager batches)
        {
            FormattedString restorePurchase = new FormattedString(engine.Localization.Translate(UILocalization.PURCHASE_SCREEN_RESTORE_BUTTON),
                engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE),
                Color.White,
                Color.White);

            float screenY = screenLaterButtonRectangle.Location.Y + screenLaterButtonRectangle.Size.Y + 25;

            float height = restorePurchase.measurement.Y * 2.0f;

            screenRestorePurchaseRectangle =
                new Rectangle((int)(engine.PixelWidth / 2.0f - restorePurchase.measurement.X / 2.0f), (int)(screenY - height / 2.0f),
                    (int)(restorePurchase.measurement.X * 1.1f), (int)height);

            batches.BeginFastSpritePixel();

            backgroundSprite.Draw(screenRestorePurchaseRectangle.Location.ToVector2(),
                Color.Lerp(noThanksButtonColor, Color.Wheat, screenRestorePurchaseRectangle.Contains(touchPosition) ? 0.5f : 0.0f), screenRestorePurchaseRectangle.Size.ToVector2());

            batches.EndFastSpritePixel();
            restorePurchase.DrawCenteredRectangle(batches, screenRestorePurchaseRectangle);
        }

        /// <summary>
        /// Covers the whole screen in 90% black so overlays stand out from the layout below.
        /// </summary>
        private void DrawTint(BatchManager batches)
        {
            batches.BeginFastSpritePixel();

            backgroundSprite.Draw(Vector2.Zero, new Color(0.0f, 0.0f, 0.0f, 0.9f), engine.PixelWidth, engine.PixelHeight);

            batches.EndFastSpritePixel();
        }

        /// <summary>
        /// Stacks two text lines, the 200x50 start-demo button, two more lines and the buy button,
        /// centering the group vertically from an estimated height.
        /// </summary>
        private void DrawPreDemo(BatchManager batches)
        {
            int width = 200;
            int height = 50;
            int padding = 20;

            SpriteFont mainFont = engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL);

            string propstring = "text";


            // The estimate is four line heights measured on a sample word, three 20 px gaps and
            // both button heights. Example: with 16 px lines that is 64 + 60 + 50 + 50 = 224, so
            // on a 360 px screen the group starts at y = 68.
            float groupHeight = mainFont.MeasureString(propstring).Y*4 + padding*3 + buyButtonRectangle.Size.Y + height;

            string fp1 = engine.Localization.Translate(UILocalization.PRE_PURCHASE_PART1);
            string fp2 = engine.Localization.Translate(UILocalization.PRE_PURCHASE_PART2);

            FormattedString f1 = new FormattedString(fp1, mainFont, mainFont, new Color(1.0f, 0.65f, 0.68f), Color.White);
            FormattedString f2 = new FormattedString(fp2, mainFont, mainFont, new Color(1.0f, 0.65f, 0.68f), Color.White);

            float centerX = engine.PixelWidth * 0.5f;
            float currentY = (engine.PixelHeight - groupHeight) / 2.0f;

            f1.DrawCentered(batches, centerX, currentY);
            currentY += f1.measurement.Y;
            f2.DrawCentered(batches, centerX, currentY);

            //-------------------------

            currentY += f1.measurement.Y + padding;

            screenStartDemoRectangle = new Rectangle((int)centerX - width / 2, (int)currentY, width, height);

            FormattedString demoString = new FormattedString(engine.Localization.Translate(UILocalization.PRE_PURCHASE_START_DEMO),
                mainFont);


            batches.BeginFastSpritePixel();

            backgroundSprite.Draw(screenStartDemoRectangle.Location.ToVector2(),
                Color.Lerp(noThanksButtonColor, Color.Wheat, screenStartDemoRectangle.Contains(touchPosition) ? 0.5f : 0.0f), screenStartDemoRectangle.Size.ToVector2());

            batches.EndFastSpritePixel();
            demoString.DrawCenteredRectangle(batches, screenStartDemoRectangle);
            //-------------------------

            currentY += height + padding;


            string fp3 = engine.Localization.Translate(UILocalization.PRE_PURCHASE_PART3);
            string fp4 = engine.Localization.Translate(UILocalization.PRE_PURCHASE_PART4);

            f1 = new FormattedString(fp3, mainFont, mainFont, new Color(1.0f, 0.65f, 0.68f), Color.White);
            f2 = new FormattedString(fp4, mainFont, mainFont, new Color(1.0f, 0.65f, 0.68f), Color.White);

            f1.DrawCentered(batches, centerX, currentY);
            currentY += f1.measurement.Y;
            f2.DrawCentered(batches, centerX, currentY);

            currentY += f1.measurement.Y + padding;

            FormattedString buyFormattedString = new FormattedString(engine.Localization.Translate(UILocalization.PURCHASE_SCREEN_BUY_BUTTON) + (string.IsNullOrEmpty(currentPrice.price) ? "!" : " (" + GetPriceString() +")!"),
                engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE),
                Color.White,
                Color.White);


      
            float buyWidth = buyButtonRectangle.Width;
            // Same width rule as the paywall buy button: the label's width plus 40 px.
            buyWidth = buyFormattedString.measurement.X + 40;

            screenBuyButtonRectangle = new Rectangle((int)(centerX - buyWidth / 2.0f), (int)currentY, (int)buyWidth,
                buyButtonRectangle.Size.Y);
            
            batches.BeginFastSpritePixel();

            backgroundSprite.Draw(screenBuyButtonRectangle.Location.ToVector2(),
                Color.Lerp(buyButtonColor, Color.Wheat, screenBuyButtonRectangle.Contains(touchPosition) ? 0.5f : 0.0f), screenBuyButtonRectangle.Size.ToVector2());
            
            batches.EndFastSpritePixel();
            buyFormattedString.DrawCenteredRectangle(batches, screenBuyButtonRectangle);

            DrawPriceTag(batches, screenBuyButtonRectangle.Location.ToVector2() + new Vector2(screenBuyButtonRectangle.Size.X, 0.0f));
        }


        /// <summary>
        /// Draws only while a discount is set: the tag sprite 1 px left of position, and the
        /// percentage 15 px right of it and 12 px up, with a shadow.
        /// </summary>
        private void DrawPriceTag(BatchManager batches, Vector2 position)
        {
            if (discount == 0)
                return;


            batches.BeginFastSpritePixel();

            priceTagSprite.Draw(position - new Vector2(1.0f, 0.0f), Color.White);

            batches.EndFastSpritePixel();


            // The bold markup renders the number in the large font; a discount of 30 shows as
            // "30%".
            FormattedString text = new FormattedString($"[[bold:{discount}%]]",
                engine.Localization.GetFont(FontLocalization.FONT_MENU_SMALL), engine.Localization.GetFont(FontLocalization.FONT_MENU_LARGE),
                Color.White,
                Color.White);

            text.Draw(batches, position.X + 15, position.Y - 12, true);
        }

        /// <summary>
        /// The selection frame is shown only for gamepad input; touch users get the touch highlight
        /// instead.
        /// </summary>
        private void DrawSelection(BatchManager batches)
        {
            if (!engine.Input.IsInputType(InputType.GAMEPAD))
                return;

            if (Mode == PurchaseScreenMode.PREDEMO)
                DrawSelectedRectangle(batches, preDemoSelectionIndex == 0 ? screenStartDemoRectangle : screenBuyButtonRectangle);
            else
                DrawSelectedRectangle(batches, GetPaywallRectangle());
        }


        /// <summary>
        /// Maps paywallSelectionIndex to the rectangle drawn this frame; the navigation switches
        /// only produce 0 to 3, and any other value yields an empty rectangle.
        /// </summary>
        private Rectangle GetPaywallRectangle()
        {
            switch (paywallSelectionIndex)
            {
                case 0: return screenBuyButtonRectangle;
                case 1: return screenLaterButtonRectangle;
                case 2: return screenNoThanksButtonRectangle;
                case 3: return screenRestorePurchaseRectangle;
            }

            return default(Rectangle);
        }

        /// <summary>
        /// Two 1 px frames, one on the rectangle and one a pixel outside it, make a 2 px border.
        /// Its alpha pulses between 0 and 1 about every 0.79 s (2π / 8).
        /// </summary>
        private void DrawSelectedRectangle(BatchManager batches, Rectangle rect)
        {
            batches.BeginPixel();

            
            Color colorOuter = new Color(Color.WhiteSmoke, EngineMath.QuickCos(time * 8) * 0.5f + 0.5f);
            
            batches.pixelBatch.DrawFrame(rect, colorOuter);
            batches.pixelBatch.DrawFrame(new Rectangle(rect.X - 1, rect.Y - 1, rect.Width + 2, rect.Height + 2), colorOuter);
            
            batches.EndPixel();
        }

        /// <summary>
        /// Returns markup for FormattedString: the bold current price alone, or with a discount the
        /// struck-out pre-discount price followed by the current one. Example at 50%:
        /// "[[crossed,bold:9.98 USD]] [[bold:4.99 USD]]".
        /// </summary>
        private string GetPriceString()
        {
            if (discount <= 0)
                return "[[bold:" + currentPrice.price + "]]";
            else
                return $"[[crossed,bold:{mainPrice.price}]] [[bold:{currentPrice.price}]]";
        }


        /// <summary>
        /// Reads an integer Discount parameter from the Firebase Remote Config REST endpoint,
        /// authenticating with a Google service account credential. Every failure becomes 0,
        /// meaning no discount.
        /// </summary>
        private class RemoteConfig
        {
            private const string ProjectId = "your-firebase-project-id";
            private const string Url = $"https://firebaseremoteconfig.googleapis.com/v1/projects/{ProjectId}/remoteConfig";

            /// <summary>
            /// Created on first use by GetRemoteConfig and kept for later calls.
            /// </summary>
            private Google.Apis.Auth.OAuth2.GoogleCredential credential;

            /// <summary>
            /// The credential is made on first use, inside GetRemoteConfig's try: its service
            /// account key is a placeholder that can't be read, which then gives no discount
            /// instead of failing the screen.
            /// </summary>
            private void CreateCredential()
            {
                credential = GoogleCredential
                    .FromJson("{\r\n  \"type\": \"service_account\",\r\n  \"project_id\": \"your-firebase-project-id\",\r\n  \"private_key_id\": \"<private-key-id>\",\r\n  \"private_key\": \"<private-key>\",\r\n  \"client_email\": \"<client-email>\",\r\n  \"client_id\": \"<client-id>\",\r\n  \"auth_uri\": \"https://accounts.google.com/o/oauth2/auth\",\r\n  \"token_uri\": \"https://oauth2.googleapis.com/token\",\r\n  \"auth_provider_x509_cert_url\": \"https://www.googleapis.com/oauth2/v1/certs\",\r\n  \"client_x509_cert_url\": \"<client-x509-cert-url>\",\r\n  \"universe_domain\": \"googleapis.com\"\r\n}\r\n")
                    .CreateScoped("https://www.googleapis.com/auth/firebase.remoteconfig");
            }

            /// <summary>
            /// Each call gets an access token, sends a GET with it as a Bearer header and reads
            /// parameters.Discount.defaultValue.value as an int. A non-success status throws from
            /// EnsureSuccessStatusCode, and a missing key or unparsable value also throws; each
            /// failure is logged to the console and returns 0.
            /// </summary>
            public async Task<int> GetRemoteConfig()
            {
                try
                {

                    int discount = 0;
                    if (credential == null)
                        CreateCredential();

                    string accessToken = await ((ITokenAccess) credential.UnderlyingCredential)
                        .GetAccessTokenForRequestAsync();

                    // A new HttpClient per call, disposed when the request finishes.
                    using (HttpClient client = new HttpClient())
                    {
                        client.DefaultRequestHeaders.Authorization =
                            new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);

                        // Send the request to Firebase Remote Config
                        HttpResponseMessage response = await client.GetAsync(Url);
                        response.EnsureSuccessStatusCode();

                        // Parse the response
                        string responseContent = await response.Content.ReadAsStringAsync();
                        JObject remoteConfig = JObject.Parse(responseContent);

                        discount = remoteConfig["parameters"]["Discount"]["defaultValue"]["value"].Value<int>();
                    }

                    return discount;

                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Request error: {ex.Message}");
                    return 0;
                }
            }
        }
    }
}
