/*
 * Drives the game's menu UI. InputState turns the UI control layout's bindings into mouse, action
 * and direction flags with up and down edges. UIManager polls that layout and routes input: a
 * shown key prompt blocks every other update, while a modal popup updates before the current
 * UIStates and clears their navigation. It then draws the states and popups, the controls they
 * queue, and a mouse cursor. UIStates keeps named containers and a back stack for navigation.
 * Update runs InputState.UpdatePhysicsFrame, while Draw refreshes the mouse position through
 * InputState.UpdateFrame, so each Update sees the position sampled at the most recent Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine.Input;
using ControlsLayouts = Monster.Engine.Input.ControlsLayouts;
using Monster.Engine.UI.Popups;
using Monster.Graphics;
using System.Collections.Generic;

namespace Monster.Engine.UI
{
    /// <summary>
    /// Stores the previous frame's raw button levels in the old fields so that up and down edges
    /// can be derived. Navigation collects the flags that consumers read after UpdatePhysicsFrame.
    /// Dragging and IsMouseCaptured are set from outside: UIManager sets IsMouseCaptured while a
    /// popup updates and clears Dragging when the left click is released.
    /// </summary>
    public class InputState
    {
        private Point oldMousePosition;
        private bool oldActionTriggered, isMouseClick, oldIsMouseClick;
        private bool isAltMouseClick, oldIsAltMouseClick;
        /// <summary>
        /// Raw navigation bits seen in the current frame, before the stroke delay is applied.
        /// Stroke reads these bits, and the direction blocking tests them.
        /// </summary>
        private UINavigation lowLevelNav = UINavigation.NONE;

        /// <summary>
        /// Decides, for each navigation flag, whether the input adds that flag to Navigation in
        /// this frame. It receives Stroke to read the raw bits and Equality, which treats two flag
        /// sets as equal when they share any bit.
        /// </summary>
        private readonly StrokeDelay<UINavigation> strokeDelay;
        private const int maxDirectionFrames = 4;
        /// <summary>
        /// A countdown per direction. It is reloaded to maxDirectionFrames whenever that direction
        /// is raw-pressed, and while it is above zero the opposite direction is not processed at
        /// all.
        /// </summary>
        private int leftFrames, rightFrames, upFrames, downFrames;

        // Frame properties
        public Point MouseDelta { get; set; }
        public Point MousePosition { get; set; }
        public UIControl Dragging { get; set; }
        public bool IsMouseCaptured { get; set; }
        public bool IsMouseClickUp { get; private set; }
        public bool IsMouseClickDown { get; private set; }
        public bool IsAltMouseClickUp { get; private set; }
        public bool IsAltMouseClickDown { get; private set; }
        public bool IsMouseUpdated { get; private set; }
        public bool IsMouseUsed { get; private set; }
        public UINavigation Navigation { get; private set; }

        public void ClearNavigation() => Navigation = UINavigation.NONE;
        
        public InputState(EngineSystem engine) =>
            this.strokeDelay = new StrokeDelay<UINavigation>(engine, Stroke, Equality);

        /// <summary>
        /// Must run once per UI update before anything reads Navigation or the click edges. It
        /// resets the frame flags first, so a flag appears only when its input produces it again in
        /// this frame.
        /// </summary>
        public void UpdatePhysicsFrame(GameInput input, ControlsLayouts.UIControlsLayout scheme)
        {
            // IsMouseCaptured starts each frame false and is set again only if a popup update runs
            // later in the same frame.
            this.IsMouseCaptured = false;
            this.strokeDelay.CleanUp();
            this.lowLevelNav = UINavigation.NONE;
            this.Navigation = UINavigation.NONE;

            // ACTION: 
            bool actionTriggered = scheme.uiAction.IsTriggered;
            // ACTION_DOWN and ACTION_UP are pure edges: holding the action gives ACTION_DOWN on
            // the first frame and ACTION_UP on the frame of release. The stroke delay does not
            // affect them; it only handles the plain ACTION flag below.
            if (actionTriggered && !this.oldActionTriggered)
                this.Navigation |= UINavigation.ACTION_DOWN;
            if (!actionTriggered && this.oldActionTriggered)
                this.Navigation |= UINavigation.ACTION_UP;
            this.oldActionTriggered = actionTriggered;

            // MOUSE_PRESSED:
            this.oldIsMouseClick = this.isMouseClick;
            this.oldIsAltMouseClick = this.isAltMouseClick;
            // The previous click levels are shifted before the new ones are read. After these
            // lines, isMouseClick holds this frame's level and oldIsMouseClick holds last frame's,
            // which the edge tests at the end compare.
            this.isMouseClick = scheme.mouseClick.IsTriggered;
            this.isAltMouseClick = scheme.altMouseClick.IsTriggered;

            // UP, DOWN, LEFT, RIGHT:
            if (upFrames > 0)
                upFrames--;
            if (downFrames > 0)
                downFrames--;
            if (leftFrames > 0)
                leftFrames--;
            if (rightFrames > 0)
                rightFrames--;

            // All counters are decremented before any is reloaded, so a direction pressed in this
            // frame restarts at the full count. Each call records the raw level in lowLevelNav and
            // asks the stroke delay whether to emit the flag.
            this.ProcessStroke(UINavigation.MOUSE_PRESSED, this.isMouseClick);
            this.ProcessStroke(UINavigation.ALT_MOUSE_PRESSED, this.isAltMouseClick);
            this.ProcessStroke(UINavigation.ACTION, actionTriggered);
            this.ProcessStroke(UINavigation.BACK, scheme.uiBack.IsTriggered);
            
            // Opposite directions block each other. A raw LEFT sets leftFrames to 4, which skips
            // RIGHT in the same frame and, after the decrements, in the next three frames; RIGHT
            // is processed again on the fourth frame after the last raw LEFT. LEFT and UP are
            // tested first, so when both sides of an axis are held from rest, LEFT wins over RIGHT
            // and UP over DOWN. Each direction counts as pressed when the X component of its
            // binding's Axis2D exceeds 0.5.
            if (this.rightFrames == 0)
            {
                this.ProcessStroke(UINavigation.LEFT, scheme.uiLeft.Axis2D.X > 0.5);
                if ((this.lowLevelNav & UINavigation.LEFT) != 0)
                    this.leftFrames = maxDirectionFrames;
            }
            if (this.downFrames == 0)
            {
                this.ProcessStroke(UINavigation.UP, scheme.uiUp.Axis2D.X > 0.5);
                if ((this.lowLevelNav & UINavigation.UP) != 0)
                    this.upFrames = maxDirectionFrames;
            }
            if (this.leftFrames == 0)
            {
                this.ProcessStroke(UINavigation.RIGHT, scheme.uiRight.Axis2D.X > 0.5);
                if ((this.lowLevelNav & UINavigation.RIGHT) != 0)
                    this.rightFrames = maxDirectionFrames;
            }
            if (this.upFrames == 0)
            {
                this.ProcessStroke(UINavigation.DOWN, scheme.uiDown.Axis2D.X > 0.5);
                if ((this.lowLevelNav & UINavigation.DOWN) != 0)
                    this.downFrames = maxDirectionFrames;
            }
                
            // Mouse changed in current frame?
            this.MouseDelta = this.MousePosition - this.oldMousePosition;
            // UpdateFrame writes MousePosition from Draw. oldMousePosition moves only when the
            // position changed, so the delta is zero when the mouse stayed still.
            if (this.MousePosition != this.oldMousePosition)
            {
                this.IsMouseUpdated = true;
                this.oldMousePosition = this.MousePosition;
            }
            else
                this.IsMouseUpdated = false;

            // Clicked in current/previous frame?
            this.IsMouseClickDown = this.isMouseClick && !this.oldIsMouseClick;
            // For a click held for three frames, IsMouseClickDown is set on the first frame,
            // nothing on the second and third, and IsMouseClickUp on the frame after release.
            this.IsMouseClickUp = !this.isMouseClick && this.oldIsMouseClick;
            this.IsAltMouseClickDown = this.isAltMouseClick && !this.oldIsAltMouseClick;
            this.IsAltMouseClickUp = !this.isAltMouseClick && this.oldIsAltMouseClick;
        }
        /// <summary>
        /// The raw level is recorded even when the stroke delay withholds the flag, so the
        /// direction blocking reacts to held input, not only to emitted strokes.
        /// </summary>
        private void ProcessStroke(UINavigation nav, bool test)
        {
            if (test)
                this.lowLevelNav |= nav;
            if (this.strokeDelay.ProcessStroke(nav))
                this.Navigation |= nav;
        }
        private bool Stroke(UINavigation nav) => (this.lowLevelNav & nav) != 0;
        private bool Equality(UINavigation nav1, UINavigation nav2) => (nav1 & nav2) != 0;

        /// <summary>
        /// UIManager.Draw calls this only while UI input is active. It only samples the mouse; the
        /// delta and click edges are derived on the next UpdatePhysicsFrame.
        /// </summary>
        public void UpdateFrame(GameInput input)
        {
            this.MousePosition = input.ScreenMousePosition.ToPoint();
            this.IsMouseUsed = input.IsInputType(InputType.MOUSE);
        }
    }
    /// <summary>
    /// Owns the UI input, the current UIStates, one modal popup and one key prompt. Update runs the
    /// input and navigation logic. Draw renders the states and popups, then renders and clears the
    /// controls they queued through PostponeDraw in that same call.
    /// </summary>
    public class UIManager
    {
        public delegate void UIManagerEvent(UIManager sender);

        private readonly PopupContainer modalPopup;
        private readonly Popups.KeyPromptContainer keyPrompt;

        private readonly EngineSystem engine;
        private readonly InputState input;
        private int pixelWidth, pixelHeight;

        public readonly ControlsLayouts.UIControlsLayout layout;

        // Input handling:
        private UIStates states;
        private Stylesheet stylesheet;

        // Notifications:
        private bool isKeyPromptShown;
        private bool isModalShown;
        private bool canDrawPopup;
        private KeyPromptCloseEvent keyPromptHandler;
        private ModalCloseEvent modalResultHandler;

        public UIStates States
        {
            get
            {
                return this.states;
            }
            set
            {
                // The old states are finalized before the new ones are initialized. The stylesheet
                // is applied after UIInitialize so that containers registered during
                // initialization also receive it. Assigning null only finalizes the old states.
                this.states?.UIFinalize();
                this.states = value;
                this.states?.UIInitialize();
                // The cursor is hidden for the next four Draw calls made while input is active,
                // because DrawMouse draws only when this counter is zero.
                this.invalidMouseFrames = 4;

                if (this.stylesheet != null)
                    this.states?.SetStylesheet(this.stylesheet);
            }
        }
        /// <summary>
        /// A key prompt alone does not make the UI active here, although Draw still draws it.
        /// </summary>
        public bool IsActive => this.states != null || this.isModalShown;
        public Stylesheet Stylesheet
        {
            get => this.stylesheet;
            set
            {
                if (this.stylesheet != value)
                {
                    this.stylesheet = value;
                    // A differing value must not be null, because ReloadLocale is called on it
                    // directly. The key prompt is not updated here; it takes the current
                    // stylesheet each time ShowKeyPrompt opens it.
                    this.stylesheet.ReloadLocale();
                    this.states?.SetStylesheet(this.stylesheet);
                    this.modalPopup.SetStylesheet(this.stylesheet);
                }
            }
        }
        public InputState Input => this.input;
        public EngineSystem Engine => this.engine;
        public Rectangle ScreenRect => new Rectangle(0, 0, this.pixelWidth, this.pixelHeight);
        private readonly Stack<Rectangle> clippedViewports = new Stack<Rectangle>();

        /// <summary>
        /// Starts at 4, so the cursor also stays hidden for the first four input-active draws after
        /// construction.
        /// </summary>
        private int invalidMouseFrames = 4;

        public StylesheetContext context = StylesheetContext.ANY;
        
        // Avoid garbagify as much as possible:
        private bool isInputActive = true;
        /// <summary>
        /// A reused list with room for 200 entries, cleared at the end of each Draw, so queuing
        /// controls needs no new list each frame unless the count grows past its capacity.
        /// </summary>
        private readonly List<UIControl> controlsToDraw = new List<UIControl>(200);

        public UIManager(EngineSystem engine)
        {
            this.engine = engine;
            this.input = new InputState(this.engine);

            this.modalPopup = new PopupContainer(this);
            this.keyPrompt = new KeyPromptContainer(this);
            this.layout = new ControlsLayouts.UIControlsLayout(this.engine.KeyCombinationManager);
        }

        /// <summary>
        /// Whenever the locale file reloads, this method must be called to reload languages on
        /// UI as well as the stylesheet.
        /// </summary>
        public void ReloadLocale()
        {
            // Reload order: the stylesheet first, then the current container, the modal popup and
            // the key prompt, each with true. Containers on the back stack are not refreshed here;
            // SetState reloads them when navigation returns to them.
            this.stylesheet?.ReloadLocale();
            this.states?.State?.ReloadLocale(true);
            this.modalPopup?.ReloadLocale(true);
            this.keyPrompt?.ReloadLocale(true);
        }

        /// <summary>
        /// Put a popup message, like an alert or a confirmation.
        /// </summary>
        /// <param name="type">The type of popup message.</param>
        /// <param name="message">The text to display.</param>
        /// <param name="buttonsType">Buttons to use for this message.</param>
        /// <param name="modalCloseHandler">A close event handler.</param>
        public void ShowModalPopup(PopupType type, string message,
            ButtonsType buttonsType, ModalCloseEvent modalCloseHandler = null)
        {
            // While a modal popup is open, further calls are ignored, and both the message and the
            // handler of the later call are dropped.
            if (!this.isModalShown)
            {
                this.modalResultHandler = modalCloseHandler;
                this.modalPopup.SetStylesheet(this.stylesheet);
                this.modalPopup.SetPopup(type, message, buttonsType);
                this.isModalShown = true;
                // Drawing stays off until a later Update runs a popup update and sets the flag
                // again.
                this.canDrawPopup = false;
            }
        }

        /// <summary>
        /// Show a key prompt to bind a key to an action.
        /// </summary>
        /// <param name="action">The action to display to the user.</param>
        /// <param name="inputType">An input type to filter out incompatible bindings.</param>
        /// <param name="controllerVendor">A controller layout to filter out incompatible bindings</param>
        /// <param name="keyPromptHandler">A handler to read the state of the user's key press.</param>
        public void ShowKeyPrompt(LocToken action, InputType inputType,
            ControllerVendorCode controllerVendor, KeyPromptCloseEvent keyPromptHandler)
        {
            // The same single-instance rule as ShowModalPopup applies: while a prompt is open,
            // further calls are ignored along with their handlers.
            if (!this.isKeyPromptShown)
            {
                this.keyPromptHandler = keyPromptHandler;
                this.keyPrompt.SetStylesheet(this.stylesheet);
                this.keyPrompt.SetPopup(action, inputType, controllerVendor);
                this.isKeyPromptShown = true;
                this.canDrawPopup = false;
            }
        }

        #region UI Frame Handling

        /// <summary>
        /// Only call this method at 60 FPS to keep the UI interface synchronous to player input.
        /// </summary>
        public void Update()
        {
            // The control scheme is polled on every call, even when no states and no modal popup
            // are active.
            this.layout.Scheme.Poll();
            if (this.states != null || this.isModalShown)
            {
                // Always detect layout changes:
                if (this.pixelWidth != this.engine.PixelWidth || this.pixelHeight != this.engine.PixelHeight)
                {
                    // The stored size changes only when the engine's pixel size differs from the
                    // last size seen. The current and stacked containers are then marked dirty,
                    // along with whichever popups are shown.
                    this.pixelWidth = this.engine.PixelWidth;
                    this.pixelHeight = this.engine.PixelHeight;
                    this.states?.OnLayoutDirty();
                    if (this.isModalShown)
                        this.modalPopup.SetLayoutDirty();
                    if (this.isKeyPromptShown)
                        this.keyPrompt.SetLayoutDirty();
                }

                // Update UI input detection:
                if (this.isInputActive)
                    this.input.UpdatePhysicsFrame(this.engine.Input, this.layout);
                // The flag is checked after the input pass, so a change takes effect on the next
                // Update. After deactivation, input resumes only once the engine is active again
                // and both mouse buttons are released.
                if (!this.engine.IsActive)
                    this.isInputActive = false;
                else if (!this.isInputActive && !this.layout.mouseClick.IsTriggered &&
                    !this.layout.altMouseClick.IsTriggered)
                    this.isInputActive = true;

                // KeyPrompt or modal popup handling:
                if (this.isKeyPromptShown)
                {
                    // A shown key prompt takes all input, so the modal popup and the states are
                    // not updated in this frame. Clearing Navigation and capturing the mouse stops
                    // later readers of this InputState from acting on the same keys.
                    this.keyPrompt.Update(this.input);
                    this.keyPrompt.UpdateLayout();
                    this.input.ClearNavigation();
                    this.input.IsMouseCaptured = true;
                    this.TestKeyPromptState();
                    this.canDrawPopup = true;
                }
                else if (!this.engine.IsConsoleDisplayed && !this.engine.platform.IsChangingUserProfile)
                {
                    // The states still update under a modal popup, but only after ClearNavigation
                    // and with IsMouseCaptured set, so they get no navigation flags from this
                    // frame. While the engine console is displayed or the platform is changing the
                    // user profile, neither the modal nor the states update.
                    if (this.isModalShown)
                    {
                        this.modalPopup.Update(this.input);
                        this.modalPopup.UpdateLayout();
                        this.input.ClearNavigation();
                        this.input.IsMouseCaptured = true;
                        this.TestModalResult();
                        this.canDrawPopup = true;
                    }
                    this.states?.Update(this.input);
                }
                    
                // Whenever LMB is released, break dragging:
                if (this.input.IsMouseClickUp)
                    this.input.Dragging = null;
            }
        }
        /// <summary>
        /// Runs only from Update, right after the prompt's own update. Once the shown flag is
        /// cleared, the prompt is neither updated nor tested again until ShowKeyPrompt opens it
        /// anew. The handler receives the final state and the prompt's KeyCombination.
        /// </summary>
        private void TestKeyPromptState()
        {
            // The shown flag and the handler are cleared before the invoke. That way a handler
            // that opens another prompt gets one that stays open; its new handler is not dropped.
            if (this.keyPrompt.State == KeyPromptState.FINISHED ||
                this.keyPrompt.State == KeyPromptState.INTERRUPTED)
            {
                this.isKeyPromptShown = false;
                KeyPromptCloseEvent handler = this.keyPromptHandler;
                this.keyPromptHandler = null;
                handler?.Invoke(this.keyPrompt.State, this.keyPrompt.KeyCombination);
            }
        }
        /// <summary>
        /// Any result other than NONE closes the popup, and the handler receives that result.
        /// </summary>
        private void TestModalResult()
        {
            // The handler runs after isModalShown is cleared, so it may open a new popup.
            // The old handler reference is released before the call, so a new popup's handler is kept.
            if (this.modalPopup.Result != ModalPopupResult.NONE)
            {
                this.isModalShown = false;
                ModalCloseEvent handler = this.modalResultHandler;
                this.modalResultHandler = null;
                handler?.Invoke(this.modalPopup.Result);
            }
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Controls call this while the states or popups draw. Draw then renders them, in queue
        /// order, inside one pixel-sprite batch and one text batch.
        /// </summary>
        public void PostponeDraw(UIControl control) => this.controlsToDraw.Add(control);

        public void Draw(BatchManager batches)
        {
            // Only draw if not inactive
            if (this.states != null || this.isModalShown || this.isKeyPromptShown)
            {
                // Read on every Draw, so the cursor follows the mouse even while UI input is
                // inactive and MousePosition is not refreshed.
                Point mousePos = this.engine.Input.ScreenMousePosition.ToPoint();

                // Update current mouse position as well as mouse clicks?
                if (this.isInputActive)
                {
                    this.input.UpdateFrame(this.engine.Input);
                    if (this.invalidMouseFrames > 0)
                        this.invalidMouseFrames--;
                }

                // Draw states and modal popup:
                this.states?.Draw();
                // Popups draw over the states. The shared canDrawPopup flag is set by whichever
                // popup ran an update most recently.
                if (this.canDrawPopup)
                {
                    if (this.isModalShown)
                        this.modalPopup.Draw();
                    if (this.isKeyPromptShown)
                        this.keyPrompt.Draw();
                }

                // Draw pixel UI controls:
                GraphicsDevice g = this.engine.GraphicsDevice;
                batches.SetViewport(this.ScreenRect);
                batches.BeginFastSpritePixel();
                batches.BeginText();
                // Count is read once, so a control queued during this loop is not drawn and is
                // removed by the Clear below.
                for (int i = 0, n = this.controlsToDraw.Count; i < n; i++)
                {
                    UIControl control = this.controlsToDraw[i];

                    // Test if control is clipping, and if it does, flush current batches and change
                    // viewport:
                    bool isClipping = control.IsClipping;
                    if (isClipping)
                    {
                        // The current scissor rectangle is saved before the viewport switches to
                        // the control's VisibleRect. Each clipping control pushes and pops once,
                        // so the stack is empty again after every iteration.
                        this.clippedViewports.Push(g.ScissorRectangle);
                        batches.SetViewport(control.VisibleRect);
                        batches.ForceFlush();
                    }

                    // Draw:
                    control.OnDraw(batches);

                    // Every time a clipping control finishes draw, restore previous viewport:
                    if (isClipping && this.clippedViewports.TryPop(out Rectangle viewport))
                    {
                        batches.SetViewport(viewport);
                        batches.ForceFlush();
                    }
                }
                batches.EndText();
                batches.EndFastSpritePixel();
                this.controlsToDraw.Clear();

                // Reset viewport
                batches.SetViewport(this.ScreenRect);

                // Draw mouse on a separate layer:
                if (this.engine.Input.IsInputType(InputType.MOUSE))
                {
                    // The cursor is drawn on layer UI_3, in its own batch after the controls, only
                    // while the engine reports mouse input.
                    batches.layers.BeginLayer(BatchLayer.UI_3);
                    batches.BeginFastSpritePixel();
                    this.DrawMouse(batches, mousePos, Color.White);
                    batches.EndFastSpritePixel();
                    batches.layers.EndLayer();
                }
            }
        }

        private void DrawMouse(BatchManager batches, Point position, Color c)
        {
            if (this.invalidMouseFrames == 0)
            {
                // The cursor is two lines. For position (10, 20), the Y shift gives (10, 21); the
                // diagonal runs from there to (17, 28), and the vertical line runs from (10, 20)
                // to (10, 31).
                position.Y++;
                batches.pixelBatch.PutLine(position, position + new Point(7, 7), c);
                batches.pixelBatch.PutLine(position + new Point(0, -1), position + new Point(0, 10), c);
            }
        }

        #endregion

    }

    /// <summary>
    /// Represents the current states of the user interface. A game must implement at least one class
    /// inheriting this class in order to work.
    /// </summary>
    public abstract class UIStates
    {
        /// <summary>
        /// SetStylesheet never assigns this field; UIInitialize applies it only if a subclass has
        /// stored one.
        /// </summary>
        protected Stylesheet stylesheet;
        /// <summary>
        /// Named containers. AddState throws ArgumentException for a name already present, because
        /// Dictionary.Add does not overwrite.
        /// </summary>
        private readonly Dictionary<string, UIContainer> allStates = new Dictionary<string, UIContainer>();
        /// <summary>
        /// The back history: Navigate pushes the container being left, and NavigateBack pops it.
        /// </summary>
        private readonly Stack<UIContainer> stateStack = new Stack<UIContainer>();
        /// <summary>
        /// False right after UIInitialize and set true after the first Update, so a BACK flag seen
        /// in that first Update is ignored.
        /// </summary>
        private bool canNavigateBack;

        private UIContainer state;
        public UIContainer State => state;

        protected UIStates() {}

        public abstract void OnInitialize();
        public abstract void OnNavigateBack(UIControl backState);

        /// <summary>
        /// Sets a UI state immediately without navigation.
        /// </summary>
        public void SetState(UIContainer value, bool refreshNow)
        {
            // Reassigning the current container does nothing, so no events fire. A null value
            // throws at SelectedChild. The old container gets navigate_away before the switch, and
            // the new one gets navigate after its selection is cleared and its text reloaded.
            if (this.state != value)
            {
                if (this.state != null)
                    this.state.Events.Raise("navigate_away", null);
                this.state = value;
                this.state.SelectedChild = null;
                this.state.ReloadLocale(refreshNow);
                this.state.Events.Raise("navigate", null);
            }
        }

        public void AddState(string name, UIContainer container) =>
            this.allStates.Add(name, container);

        /// <summary>
        /// The current container can veto with OnBeforeNavigate and is then returned unchanged. An
        /// unknown key returns null and leaves the state and stack untouched. Navigating to the
        /// current container's key still pushes it while SetState does nothing, so the next
        /// NavigateBack lands on the same container.
        /// </summary>
        public UIContainer Navigate(string key)
        {
            if (this.state != null && !this.state.OnBeforeNavigate(key))
                return this.state;

            if (this.allStates.TryGetValue(key, out UIContainer container))
            {
                if (this.state != null)
                    this.stateStack.Push(this.state);
                this.SetState(container, false);
                return container;
            }
            return null;
        }
        /// <summary>
        /// These factories ignore sender and args and bind this UIStates instance.
        /// </summary>
        public UIEventHandler CreateBack() => (sender, args) => this.NavigateBack();
        /// <summary>
        /// Unsaved settings are applied before navigating back, so they are applied even when the
        /// current container vetoes the back navigation.
        /// </summary>
        public UIEventHandler CreateBackSaveSettings(Configuration.ConfigurationFile settings)
            => (sender, args) => {
                if (settings.IsUnsaved)
                    settings.Apply();
                this.NavigateBack();
            };
        public UIEventHandler CreateNavigate(string target) => (sender, args) => this.Navigate(target);

        /// <summary>
        /// The mirror of Navigate, except that the text reload is refreshed immediately. With an
        /// empty stack it returns null and keeps the current container. Update passes the return
        /// value, which may be null or the vetoing container, to OnNavigateBack.
        /// </summary>
        public UIContainer NavigateBack()
        {
            if (this.state != null && !this.state.OnBeforeNavigateBack())
                return this.state;

            if (this.stateStack.TryPop(out UIContainer container))
            {
                this.SetState(container, true);
                return container;
            }
            return null;
        }

        /// <summary>
        /// Applies the stylesheet to every registered container, including ones not shown, without
        /// storing it.
        /// </summary>
        public void SetStylesheet(Stylesheet stylesheet)
        {
            foreach (KeyValuePair<string, UIContainer> pair in this.allStates)
                pair.Value.SetStylesheet(stylesheet);
        }
        /// <summary>
        /// The current container and history are cleared before OnInitialize. Until the subclass
        /// sets or navigates to a container, Update and Draw do nothing.
        /// </summary>
        public void UIInitialize()
        {
            if (this.stylesheet != null)
                foreach (KeyValuePair<string, UIContainer> pair in this.allStates)
                    pair.Value.SetStylesheet(this.stylesheet);
            this.state = null;
            this.stateStack.Clear();
            this.OnInitialize();
            this.canNavigateBack = false;
        }
        /// <summary>
        /// Only raises navigate_away; the current container and the stack stay as they are until
        /// the next UIInitialize.
        /// </summary>
        public void UIFinalize()
        {
            if (this.state != null)
                this.state.Events.Raise("navigate_away", null);
        }

        /// <summary>
        /// The container updates and lays out before BACK is checked, so it sees the BACK flag in
        /// its own update before the back navigation runs.
        /// </summary>
        public void Update(InputState inputState)
        {
            if (this.state != null)
            {
                this.state.Update(inputState);
                this.state.UpdateLayout();

                if (this.canNavigateBack && (inputState.Navigation & UINavigation.BACK) != 0)
                    this.OnNavigateBack(this.NavigateBack());
                this.canNavigateBack = true;
            }
        }
        public void Draw()
        {
            this.state?.Draw();
        }

        /// <summary>
        /// Only the current and stacked containers are marked; a registered container outside both
        /// is left as it is.
        /// </summary>
        public void OnLayoutDirty()
        {
            this.state?.SetLayoutDirty();
            foreach (UIContainer c in this.stateStack)
                c.SetLayoutDirty();
        }
    }
}
