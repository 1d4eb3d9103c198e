/*
 * Turns raw touch-panel input into virtual stick vectors and button flags for the game, and draws
 * the matching on-screen controls. Update reads TouchPanel each frame and clears the one-frame
 * flags. It then sorts every touch into a side-action, interact, impersonation, roar or pause
 * region, or else into a left or right floating stick anchored where the finger first landed.
 * Button regions come from a phone set and a tablet set, and ReloadLayout copies one of them into
 * the active rectangles whenever IsTablet is assigned. Draw reads the same rectangles, flags and
 * anchors, so it shows the state left by the last Update. SwapControls mirrors which side carries
 * the offensive and defensive actions and which stick drives movement versus aiming.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Monster.Common;
using Monster.Gameplay.Objects;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Graphics;

namespace Monster.Engine.Input;

public class VirtualGamepad
{
    /// <summary>
    /// Wraps a nullable TouchLocation so an anchor can be empty. Location, Id and Position read the
    /// nullable's Value, which throws InvalidOperationException when IsValid is false, so check
    /// IsValid first.
    /// </summary>
    private struct VirtualGamepadTouch
    {
        private TouchLocation? location;

        public VirtualGamepadTouch()
        {
            location = null;
        }

        public TouchLocation Location
        {
            get => location.Value;
            set => location = value;
        }

        public bool IsValid => location != null;

        public void Invalidate()
        {
            location = null;
        }

        public int Id => location.Value.Id;
        public Vector2 Position => location.Value.Position;
    }

    /// <summary>
    /// Set by ShouldDrawMobileTutorial and cleared by OnMonsterInit and Reset; Draw checks it to
    /// overlay the circling-finger hint.
    /// </summary>
    private bool drawMobileTutorial = false;
    /// <summary>
    /// Picks the half the tutorial hint is drawn on, stored already mirrored for SwapControls.
    /// </summary>
    private bool tutorialForTentacle = false;

    public GameSystem Game { get; set; }

    private EngineSystem engine;
    private GameInput gameInput;
    private bool isTablet = false;

    /// <summary>
    /// Finger positions in native resolution, refreshed while a stick is held and read only to draw
    /// the joystick knob.
    /// </summary>
    private Vector2 leftJoystickPosition;
    private Vector2 rightJoystickPosition;

    /// <summary>
    /// Setting this swaps the active button rectangles at once, so the constructor must build both
    /// layouts before assigning it.
    /// </summary>
    public bool IsTablet
    {
        get { return isTablet; }
        set
        {
            isTablet = value;
            
            ReloadLayout();
        }
    }

    /// <summary>
    /// Movement and aim vectors with length at most 1, rebuilt at the end of every Update that
    /// passes the in-game checks.
    /// </summary>
    public Vector2 VirtualLeftStick { get; private set; } = new();
    public Vector2 VirtualRightStick { get; private set; } = new();

    /// <summary>
    /// Set from outside; when false and the human has no vehicle, the interact region ignores
    /// touches and Draw hides the button.
    /// </summary>
    public bool WantsToInteract { get; set; } = false;

    /// <summary>
    /// These are cleared at the start of each Update and set only on a frame where a touch is
    /// Pressed, so they read as single-frame pulses.
    /// </summary>
    public bool IsInteractionTriggered { get; private set; } = false;
    public bool IsRoarTriggered { get; private set; } = false;

    /// <summary>
    /// Unlike the pulse flags, these stay true while the side-action touch is held and clear on
    /// release or when no touch id is tracked.
    /// </summary>
    public bool IsDefensiveActionTriggered { get; private set; }
    public bool IsOffensiveActionTriggered { get; private set; }

    public bool IsImpersonationTriggered { get; private set; }

    public bool IsPauseTriggered { get; private set; } = false;

    /// <summary>
    /// True only when some touch is in the Pressed state this frame, not merely held.
    /// </summary>
    public bool AnyTouch { get; private set; }

    /// <summary>
    /// Any fresh press while the monster is in a jar counts as a request to break out.
    /// </summary>
    public bool WantsToBreakJar => Monster.IsInJar > 0 && AnyTouch;

    /// <summary>
    /// Active whenever the aim-side anchor holds a touch, unless the offensive action is held.
    /// Pressing the offensive button also sets that anchor, so this exclusion keeps the button
    /// press from counting as a tentacle.
    /// </summary>
    public bool IsTentacleTriggered => ((!SwapControls) ? rightAnchorTouch.IsValid : leftAnchorTouch.IsValid) && !IsOffensiveActionTriggered;

    private Sprite backgroundSprite;

    /// <summary>
    /// Touch ids owning each side-action button, or -1 when none; matching by id keeps a press
    /// tracked after the finger slides off the rectangle.
    /// </summary>
    private int rightSideActionTouchId = -1;
    private int leftSideActionTouchId = -1;

    /// <summary>
    /// Where each floating stick started; the stick vector is the finger's offset from this point.
    /// </summary>
    private VirtualGamepadTouch leftAnchorTouch = new();
    private VirtualGamepadTouch rightAnchorTouch = new();

    /// <summary>
    /// Active rectangles hit-tested by Update and drawn by Draw, copied from the phone or tablet
    /// set by ReloadLayout.
    /// </summary>
    private Rectangle interactRectangle;
    private Rectangle roarRectangle;
    private Rectangle pauseRequestRectangle;

    private Rectangle rightSideActionRectangle;
    private Rectangle leftSideActionRectangle;

    private Rectangle impersonationRectangle;

    private Rectangle phoneInteractRectangle;
    private Rectangle phoneRoarRectangle;
    private Rectangle phonePauseRequestRectangle;

    private Rectangle phoneRightSideActionRectangle;
    private Rectangle phoneLeftSideActionRectangle;

    private Rectangle phoneImpersonationRectangle;

    private Rectangle tabletInteractRectangle;
    /// <summary>
    /// Tablet only: a second interact button beside impersonation, checked and drawn in addition to
    /// the active interact rectangle.
    /// </summary>
    private Rectangle tabletInteractSecondaryRectangle;
    private Rectangle tabletRoarRectangle;
    private Rectangle tabletPauseRequestRectangle;

    private Rectangle tabletRightSideActionRectangle;
    private Rectangle tabletLeftSideActionRectangle;

    private Rectangle tabletImpersonationRectangle;

    /// <summary>
    /// When true, the left side carries the offensive action and aim stick, and the right side the
    /// defensive action and movement stick.
    /// </summary>
    public bool SwapControls = false;


    ///////////// NOTIFICATIONS!
    private bool offensiveActionUsed = false;
    /// <summary>
    /// Each of these flags is false while a skill is newly available and not yet pressed; Draw
    /// animates that button until the flag turns true.
    /// </summary>
    private bool defensiveActionUsed = false;
    private bool impersonationUsed = false;

    /// <summary>
    /// A press sets current to 0, and Draw animates the button while current is below 1.
    /// </summary>
    private SweepFloat roarBlink, impersonationBlink;
    /// <summary>
    /// Target is 1; Update resets current to 0 while in a jar, and Draw scales joystick alpha by
    /// it.
    /// </summary>
    private SweepFloat jarDelay;
    ////////

    public VirtualGamepad(EngineSystem engine, GameInput gameInput)
    {
        this.engine = engine;
        this.gameInput = gameInput;

        // Read only by DrawPlaceholderControl.
        backgroundSprite = engine.Sprites["Menu/menu_background"].Sprite;

        // Layout constants in native pixels. sideActionHeight (70) is passed as the rectangle
        // width and sideActionWidth (51) as its height.
        int buttonSize = 50;
        int sideActionHeight = 70;
        int sideActionWidth = 51;
        int spacing = 85;
        int interactWidth = 170;
        int interactThick = 45;

        int phoneInteractHeight = 107;
        int phoneSideActionBottomOffset = 120;

        int tabletInteractElementSize = 75;
        

        // Y is height minus 95% of height, so 5% from the top; at 1280x720 pause sits at (1205,
        // 36), roar at (25, 36), and impersonation 20 px right of roar at x 95.
        phonePauseRequestRectangle = new Rectangle(engine.PixelWidth - (25 + buttonSize), (int)(engine.PixelHeight - engine.PixelHeight * 0.95f), buttonSize, buttonSize);
        phoneRoarRectangle = new Rectangle(25, (int)(engine.PixelHeight - engine.PixelHeight * 0.95f), buttonSize, buttonSize);
        phoneImpersonationRectangle = new Rectangle(phoneRoarRectangle.X + phoneRoarRectangle.Size.X + 20, phoneRoarRectangle.Y, buttonSize, buttonSize);

        
        // Interact is centred 107 px above the bottom; at width 1280 it spans x 555 to 725, so the
        // side actions land at x 400 (555 - 70 - 85) and x 810 (725 + 85).
        phoneInteractRectangle = new Rectangle((int)(engine.PixelWidth / 2f - interactWidth / 2f), engine.PixelHeight - phoneInteractHeight, interactWidth, interactThick);
        phoneLeftSideActionRectangle = new Rectangle((int)(engine.PixelWidth / 2f - interactWidth / 2f) - sideActionHeight - spacing, engine.PixelHeight - phoneSideActionBottomOffset, sideActionHeight, sideActionWidth);
        phoneRightSideActionRectangle = new Rectangle((int)(engine.PixelWidth / 2f + interactWidth / 2f) + spacing, engine.PixelHeight - phoneSideActionBottomOffset, sideActionHeight, sideActionWidth);
        
        
        tabletPauseRequestRectangle = new Rectangle(engine.PixelWidth - (25 + buttonSize), (int)(engine.PixelHeight - engine.PixelHeight * 0.95f), buttonSize, buttonSize);
        // Tablet roar and impersonation sit 15% of the height up from the bottom, y 612 at 720 px,
        // in opposite corners.
        tabletRoarRectangle = new Rectangle(25, (int)(engine.PixelHeight - engine.PixelHeight * 0.15f), buttonSize, buttonSize);
        tabletImpersonationRectangle = new Rectangle(tabletPauseRequestRectangle.X, tabletRoarRectangle.Y, buttonSize, buttonSize);

        // Side actions stack 10 px above those corner buttons: 612 - 51 - 10 = 551 at 720 px.
        tabletLeftSideActionRectangle = new Rectangle(30, tabletRoarRectangle.Y - sideActionWidth - 10, sideActionHeight, sideActionWidth);
        tabletRightSideActionRectangle = new Rectangle(engine.PixelWidth - 30 - sideActionHeight, tabletImpersonationRectangle.Y - sideActionWidth - 10, sideActionHeight, sideActionWidth);

        // Interact splits into a 75 px button beside roar and a secondary one beside
        // impersonation, both 2 px lower than those buttons.
        tabletInteractRectangle = new Rectangle(tabletRoarRectangle.X + tabletRoarRectangle.Size.X + 20, tabletRoarRectangle.Y + 2, tabletInteractElementSize, interactThick);
        tabletInteractSecondaryRectangle = new Rectangle(tabletImpersonationRectangle.X - tabletInteractElementSize - 20, tabletImpersonationRectangle.Y + 2, tabletInteractElementSize, interactThick);

        // Must come after the rectangle setup, because the IsTablet setter copies the chosen set
        // into the active rectangles.
        IsTablet = engine.Settings.gameplayAlternativeLayout.Value;

        roarBlink = new(engine, 1, 1);
        impersonationBlink = new(engine, 1, 1);

        jarDelay = new(engine, 1, 1);
        jarDelay.target = 1;
    }

    /// <summary>
    /// These helpers dereference Game without a check, so Game must be set before anything reads
    /// them; Update tests IsInGame first for this reason.
    /// </summary>
    private Monster.Gameplay.Objects.Monster Monster => Game.Level.Players.Player;

    /// <summary>
    /// Null when nothing is impersonated or the impersonated object is not a Human.
    /// </summary>
    private Human Human => Game.Level.Players.Impersonation.ImpersonatedObject as Human;

    private Vehicle Vehicle => Human?.Vehicle;

    private bool IsInGame => Game != null;

    /// <summary>
    /// Sums offensive and defensive levels across all three classes, so any skill of either kind
    /// already owned marks its button as used and it does not start blinking.
    /// </summary>
    public void OnMonsterInit(Monster.Gameplay.Objects.Monster monster)
    {
        var playerClass = monster.ClassSkills.CurrentSkillProfile;

        int sOffensiveLevel = 
            monster.SkillLevels.GetSkillLevel(SkillUpgradeType.INFILTRATOR_OFFENSIVE) +
            monster.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_OFFENSIVE) +
            monster.SkillLevels.GetSkillLevel(SkillUpgradeType.EXTERMINATOR_OFFENSIVE);
            
        int sDefensiveLevel = 
            monster.SkillLevels.GetSkillLevel(SkillUpgradeType.INFILTRATOR_DEFENSIVE) +
            monster.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_DEFENSIVE) +
            monster.SkillLevels.GetSkillLevel(SkillUpgradeType.EXTERMINATOR_DEFENSIVE);
        
        // Impersonation is checked only for the current profile; with no profile it counts as 0
        // and the button will blink.
        int sImpersonationLevel = playerClass != null ? monster.SkillLevels.GetSkillLevel(playerClass.Impersonation.upgradeType) : 0;
        
        offensiveActionUsed = (sOffensiveLevel > 0);
        defensiveActionUsed = (sDefensiveLevel > 0); 
        impersonationUsed = (sImpersonationLevel > 0);

        drawMobileTutorial = false;
    }

    /// <summary>
    /// Called on upgrades so the button blinks again until it is next pressed.
    /// </summary>
    public void OnOffensiveSkillUpgrade()
    {
        offensiveActionUsed = false;
    }

    public void OnDefensiveSkillUpgrade()
    {
        defensiveActionUsed = false;
    }

    public void OnImpersonationSkillUpgrade()
    {
        impersonationUsed = false;
    }

    /// <summary>
    /// Forgets held side-action touches so a stale id cannot match a later touch with the same id.
    /// </summary>
    public void Reset()
    {
        rightSideActionTouchId = -1;
        leftSideActionTouchId = -1;

        drawMobileTutorial = false;
    }

    /// <summary>
    /// Caches the first node's velocity after the physics step; GetMovementStickSensitivity reads
    /// it during the next Update.
    /// </summary>
    public void PostPhysicsUpdate()
    {
        if (Monster != null && Monster.allNodes.Count > 0)
        {
            mainNodeVelocity = Monster.allNodes[0]._Followable_Velocity;
        }
    }

    public void Update()
    {
        // Timers advance even when the early return below skips touch handling.
        roarBlink.ProcessLinearInUpdate();
        impersonationBlink.ProcessLinearInUpdate();

        AnyTouch = false;

        IsInteractionTriggered = false;
        IsRoarTriggered = false;
        
        IsPauseTriggered = false;
        IsImpersonationTriggered = false;

        // While the offensive side's touch id is held, the skill counts as used; with no id the
        // held flag drops, which also covers a touch that vanished without a Released state.
        if (((SwapControls) ? leftSideActionTouchId : rightSideActionTouchId) >= 0)
        {
            offensiveActionUsed = true;
        }
        else
        {
            IsOffensiveActionTriggered = false;
        }

        if (((SwapControls) ? rightSideActionTouchId : leftSideActionTouchId) >= 0)
        {
            defensiveActionUsed = true;
        }
        else
        {
            IsDefensiveActionTriggered = false;
        }

        // Any touch switches the input type to TOUCH before the check below, so the first touch
        // after another device is handled in this same Update.
        TouchCollection touchCollection = TouchPanel.GetState();
        if (touchCollection.Any())
        {
            AnyTouch = touchCollection.Any(t => t.State == TouchLocationState.Pressed);
            gameInput.SetTypeUsed(InputType.TOUCH);
        }

        // Outside a level, without a monster, or under another input type, touches are ignored and
        // both stick vectors keep their last values.
        if (!IsInGame || Monster == null || !engine.Input.IsInputType(InputType.TOUCH))
        {
            return;
        }

        if (Monster.IsInJar > 0)
        {
            jarDelay.current = 0;
        }
        else
        {
            jarDelay.ProcessLinearInUpdate();
        }

        var skillProfile = Monster.ClassSkills.CurrentSkillProfile;
        // Only the current class's levels enable the side buttons, unlike OnMonsterInit, which
        // sums all classes.
        int cOffensiveLevel = skillProfile != null ? Monster.SkillLevels.GetSkillLevel(skillProfile.Offensive.upgradeType) : 0;
        int cDefensiveLevel = skillProfile != null ? Monster.SkillLevels.GetSkillLevel(skillProfile.Defensive.upgradeType) : 0;

        foreach (TouchLocation location in touchCollection)
        {
            // Hit tests use native-resolution coordinates to match the layout rectangles; stick
            // offsets below use raw touch positions.
            Vector2 convertedLocation = gameInput.ConvertTouchPositionToNativeResolution(location.Position);

            // A touch already owning the right button is handled here by id even after sliding
            // out. If the right-side skill has level 0, the touch falls through and is treated
            // like any other touch.
            if (location.Id == rightSideActionTouchId || rightSideActionRectangle.Contains(convertedLocation))
            {
                if (((SwapControls) ? cDefensiveLevel : cOffensiveLevel) > 0) // Right action button is enabled
                {
                    if (location.State == TouchLocationState.Pressed)
                    {
                        if (!SwapControls)
                        {
                            // While impersonating a human, offensive fires only if it uses a
                            // weapon or drives a vehicle; with no human it always fires.
                            if (Human == null || Human.IsUsingWeapon || Human.Vehicle != null)
                            {
                                IsOffensiveActionTriggered = true;
                            }
                        }
                        else
                        {
                            // Defensive needs an armored human on foot, or no human at all.
                            if (Human == null || (Human.Vehicle == null && Human.IsArmored))
                            {
                                IsDefensiveActionTriggered = true;
                            }
                        }

                        // The button touch also becomes the right anchor, which is why
                        // IsTentacleTriggered excludes a held offensive action.
                        rightAnchorTouch.Location = location;
                        rightSideActionTouchId = location.Id;

                        // continue stops a handled touch from also reaching the buttons and
                        // anchors below.
                        continue;
                    }
                    else if (location.State == TouchLocationState.Released)
                    {
                        if (!SwapControls)
                            IsOffensiveActionTriggered = false;
                        else
                            IsDefensiveActionTriggered = false;

                        // The anchor set on press stays until the stick pass below sees the
                        // Released state and invalidates it.
                        rightSideActionTouchId = -1;

                        continue;
                    }
                }
            }

            // && binds tighter than ||, so a touch already owning the left button passes by id
            // alone, while a new touch needs both the rectangle and a nonzero level for that
            // side's skill.
            if (location.Id == leftSideActionTouchId || leftSideActionRectangle.Contains(convertedLocation) && ((SwapControls) ? cOffensiveLevel : cDefensiveLevel) > 0) // Left action button is enabled
            {
                if (location.State == TouchLocationState.Pressed)
                {
                    if (!SwapControls)
                    {
                        if (Human == null || (Human.Vehicle == null && Human.IsArmored))
                        {
                            IsDefensiveActionTriggered = true;
                        }
                    }
                    else
                    {
                        if (Human == null || Human.IsUsingWeapon || Human.Vehicle != null)
                        {
                            IsOffensiveActionTriggered = true;
                        }
                    }

                    // As on the right, the button touch becomes the left anchor, so a held left
                    // action also feeds the left stick.
                    leftAnchorTouch.Location = location;
                    leftSideActionTouchId = location.Id;

                    continue;
                }
                else if (location.State == TouchLocationState.Released)
                {
                    if (!SwapControls)
                        IsDefensiveActionTriggered = false;
                    else
                        IsOffensiveActionTriggered = false;

                    leftSideActionTouchId = -1;

                    continue;
                }
            }

            // Interact reacts only while an interaction is offered or the human drives a vehicle;
            // otherwise touches there fall through.
            if (WantsToInteract || Vehicle != null)
            {
                // On tablets either interact button works.
                if (interactRectangle.Contains(convertedLocation) || (IsTablet && tabletInteractSecondaryRectangle.Contains(convertedLocation)))
                {
                    if (location.State == TouchLocationState.Pressed)
                    {
                        IsInteractionTriggered = true;

                        continue;
                    }
                }
            }

            // Only presses trigger these buttons. A held touch over them reaches the final branch,
            // which starts anchors only on Pressed, so it does nothing.
            if (impersonationRectangle.Contains(convertedLocation) && location.State == TouchLocationState.Pressed)
            {
                IsImpersonationTriggered = true;
                impersonationUsed = true;

                // The blink restarts only when starting an impersonation, not when ending one.
                if (!Monster.isImpersonating)
                    impersonationBlink.current = 0f;
            }
            else if (roarRectangle.Contains(convertedLocation) && location.State == TouchLocationState.Pressed)
            {
                IsRoarTriggered = true;
                roarBlink.current = 0f;
            }
            else if (pauseRequestRectangle.Contains(convertedLocation) && location.State == TouchLocationState.Pressed)
            {
                IsPauseTriggered = true;
            }
            else
            {
                // Any other press starts a floating stick on its half of the screen; a press on a
                // half whose anchor is already taken is ignored.
                if (convertedLocation.X > engine.PixelWidth / 2f)
                {
                    if (!rightAnchorTouch.IsValid && location.State == TouchLocationState.Pressed)
                    {
                        rightAnchorTouch.Location = location;
                    }
                }
                else
                {
                    if (!leftAnchorTouch.IsValid && location.State == TouchLocationState.Pressed)
                    {
                        leftAnchorTouch.Location = location;
                    }
                }
            }
        }
        
        Vector2 stickVec = Vector2.Zero;
        if (leftAnchorTouch.IsValid)
        {
            // Static movement
            

            if (touchCollection.FindById(leftAnchorTouch.Id, out TouchLocation leftStickTouchLocation) && leftStickTouchLocation.State != TouchLocationState.Released)
            {
                leftJoystickPosition = gameInput.ConvertTouchPositionToNativeResolution(leftStickTouchLocation.Position);

                // Example: an offset of (30, 40) has length 50; with sensitivity 100, hold is 0.5
                // and stickVec is (0.3, 0.4). Offsets at or past the sensitivity give length 1.
                Vector2 offset = leftStickTouchLocation.Position - leftAnchorTouch.Position;
                // While impersonating, drags of 50 px or less give no movement.
                float deadzone = Monster.isImpersonating ? 50f : 0f;

                if (offset.Length() > deadzone)
                {
                    float hold = MathHelper.Clamp(offset.Length() / GetMovementStickSensitivity(), 0f, 1f);
                    offset.Normalize();
                    
                    stickVec = offset * hold;
                }
                else
                {
                    stickVec = new Vector2(0f, 0f);
                }
            }
            else
            {
                stickVec = new Vector2(0f, 0f);
                // When the anchor's touch is gone or released, the anchor is freed so the next
                // press on this half can start a new one.
                leftAnchorTouch.Invalidate();
            }
        }

        // A lerp factor of 1 assigns directly, so movement follows the finger at once. A factor of
        // 0.5 halves the gap each frame to smooth aiming. With SwapControls the left touch drives
        // the aim stick and keeps that smoothing. Like the right side, this runs even with no left
        // anchor, so the aim stick returns to zero after the finger lifts.
        if (!SwapControls)
            VirtualLeftStick = Vector2.Lerp(VirtualLeftStick, stickVec, 1f);
        else
            VirtualRightStick = Vector2.Lerp(VirtualRightStick, stickVec, 0.5f);

        stickVec = Vector2.Zero;
        if (rightAnchorTouch.IsValid)
        {
            // Static firing
            if (touchCollection.FindById(rightAnchorTouch.Id, out TouchLocation rightStickTouchLocation) && rightStickTouchLocation.State != TouchLocationState.Released)
            {
                rightJoystickPosition = gameInput.ConvertTouchPositionToNativeResolution(rightStickTouchLocation.Position);
                
                // No deadzone on the aim side; any nonzero offset aims, with 120 px needed for
                // full length at the default setting.
                Vector2 offset = rightStickTouchLocation.Position - rightAnchorTouch.Position;
                
                if (offset.Length() > 0)
                {
                    float hold = MathHelper.Clamp(offset.Length() / TentacleStickSensitivity, 0f, 1f);
                    offset.Normalize();
                    stickVec = offset * hold;
                }
                else
                {
                    stickVec = new Vector2(0f, 0f);
                }
            }
            else
            {
                stickVec = new Vector2(0f, 0f);
                rightAnchorTouch.Invalidate();
            }
        }
        
        // After the finger lifts, stickVec is zero and 0.5 halves the aim each frame: 1, 0.5,
        // 0.25.
        if (!SwapControls)
            VirtualRightStick = Vector2.Lerp(VirtualRightStick, stickVec, 0.5f);
        else
            VirtualLeftStick = Vector2.Lerp(VirtualLeftStick, stickVec, 1f);
    }

    /// <summary>
    /// Needs Game set, since it reads the camera fade. Pause is drawn before the jar check so it
    /// stays visible while the monster is in a jar.
    /// </summary>
    public void Draw(BatchManager batches)
    {
        if (engine.ScreenFreezeEffect.IsActive || engine.FadeOutEffect.IsMax) return;

        // Alpha 0.6 scaled down by the camera fade; at FadeLevel 0.5 it is 0.3.
        Color color = new Color(Color.White, 0.6f * (1 - Game.Camera.FadeLevel));

        DrawSprite("touch_pause_bg", pauseRequestRectangle, color);
        DrawSprite("touch_pause", pauseRequestRectangle, color);

        if (Monster == null || Monster.IsInJar > 0)
        {
            return;
        }

        if (!Monster.isImpersonating)
        {
            // The background is 54x50, 2 px left of the 50x50 button, and blinks while roarBlink
            // is below 1.
            DrawSprite("touch_echolocation_bg", new Rectangle(roarRectangle.X - 2, roarRectangle.Y, 54, 50), color, roarBlink.current < 1f);
            DrawSprite("touch_echolocation", roarRectangle, color);
        }

        if (WantsToInteract || Vehicle != null)
        {
            // Hidden while squeezing unless impersonating.
            if (!Monster.IsSqueezing || Monster.isImpersonating)
            {
                DrawInteractButton(interactRectangle, color);
                if (IsTablet)
                {
                    DrawInteractButton(tabletInteractSecondaryRectangle, color);
                }
            }
            
            
        }

        MonsterClassSkills.SkillProfile playerClass = Monster.ClassSkills.CurrentSkillProfile;

        if (playerClass == null)
            return;

        int sImpersonationLevel = Monster.SkillLevels.GetSkillLevel(playerClass.Impersonation.upgradeType);
        if (sImpersonationLevel > 0)
        {
            // Hidden only when the monster is both completely squeezed and impersonating.
            if (!Monster.IsCompletelySqueezed || !Monster.isImpersonating)
            {
                // Blinks while the skill is unused or the blink timer is running.
                DrawSprite("touch_impersonation_bg", new Rectangle(impersonationRectangle.X - 2, impersonationRectangle.Y, 54, 50), color, !impersonationUsed || impersonationBlink.current < 1f);
                DrawSprite("touch_impersonation", impersonationRectangle, color);
            }
        }

        // Class-coloured variant with the same fade alpha, used for the monster's own skills;
        // buttons for the impersonated human use plain white.
        Color classColor = new Color(MonsterClassSkills.GetMonsterClassColor(Monster.ClassSkills.CurrentClass), 0.6f * (1 - Game.Camera.FadeLevel));

        int oOffensiveLevel = Monster.SkillLevels.GetSkillLevel(playerClass.Offensive.upgradeType);
        if (oOffensiveLevel > 0)
        {
            string s = "";

            // While impersonating a human, the offensive slot shows a crosshair, drawn only when
            // the human can fire or drives.
            if (Monster.isImpersonating && Human != null)
            {
                s = "touch_crosshair";

                if (Human.IsUsingWeapon || Human.Vehicle != null)
                {
                    // Background names follow the screen side, not the action: with SwapControls
                    // the offensive action sits on the left and uses the left side's defensive
                    // background.
                    DrawSprite(!SwapControls ? "touch_offensive_bg" : "touch_defensive_bg", 
                        (!SwapControls) ? rightSideActionRectangle : leftSideActionRectangle, 
                        color, IsOffensiveActionTriggered);
                    DrawSprite(s, GetSkillIconRectangle((!SwapControls) ? rightSideActionRectangle : leftSideActionRectangle), color);
                }
            }
            else
            {
                // Icon chosen per class; the background below animates until the skill is used or
                // while it is held.
                switch (playerClass.Offensive.upgradeType)
                {
                    case SkillUpgradeType.INFILTRATOR_OFFENSIVE:
                        s = "touch_cobweb";
                        break;
                    case SkillUpgradeType.ENFORCER_OFFENSIVE:
                        s = "touch_dash";
                        break;
                    case SkillUpgradeType.EXTERMINATOR_OFFENSIVE:
                        s = "touch_vortex";
                        break;
                }
                
                DrawSprite(!SwapControls ? "touch_offensive_bg" : "touch_defensive_bg", 
                    (!SwapControls) ? rightSideActionRectangle : leftSideActionRectangle, 
                    classColor, !offensiveActionUsed || IsOffensiveActionTriggered);
                DrawSprite(s, GetSkillIconRectangle((!SwapControls) ? rightSideActionRectangle : leftSideActionRectangle), classColor);
            }
        }

        int oDefensiveLevel = Monster.SkillLevels.GetSkillLevel(playerClass.Defensive.upgradeType);
        if (oDefensiveLevel > 0)
        {
            string s = "";

            if (Monster.isImpersonating && Human != null)
            {
                s = "touch_keratosis";

                if (Human.IsArmored && Human.Vehicle == null)
                {
                    DrawSprite(!SwapControls ? "touch_defensive_bg" : "touch_offensive_bg", 
                        (!SwapControls) ? leftSideActionRectangle : rightSideActionRectangle, 
                        color, IsDefensiveActionTriggered);
                    DrawSprite(s, GetSkillIconRectangle((!SwapControls) ? leftSideActionRectangle : rightSideActionRectangle), color);
                }
            }
            else
            {
                switch (playerClass.Defensive.upgradeType)
                {
                    case SkillUpgradeType.INFILTRATOR_DEFENSIVE:
                        s = "touch_cloack";
                        break;
                    case SkillUpgradeType.ENFORCER_DEFENSIVE:
                        s = "touch_spike_armor";
                        break;
                    case SkillUpgradeType.EXTERMINATOR_DEFENSIVE:
                        s = "touch_keratosis";
                        break;
                }

                // The defensive background animates while unused, or while held if charge is above
                // zero.
                DrawSprite(!SwapControls ? "touch_defensive_bg" : "touch_offensive_bg", 
                    (!SwapControls) ? leftSideActionRectangle : rightSideActionRectangle, classColor, 
                    !defensiveActionUsed || (IsDefensiveActionTriggered && Monster.SkillLevels.charge > 0));
                DrawSprite(s, GetSkillIconRectangle((!SwapControls) ? leftSideActionRectangle : rightSideActionRectangle), classColor);

            }

        }
        
        // The tutorial is drawn over the buttons and under the joysticks.
        if (drawMobileTutorial)
            DrawMobileTutorial(batches);

        if (engine.virtualJoystickVisible)
        {
            // Render virtual joysticks / touch anchors
            var jColor = new Color(Color.White, 0.25f * MathHelper.Clamp(jarDelay.current, 0f, 1f));
            var jSize = new Vector2(50, 50);
            var jJoystickSize = new Vector2(30, 30);

            if (leftAnchorTouch.IsValid)
            {
                // The 50x50 base is centred on the anchor's converted position and the 30x30 knob
                // on the current finger.
                DrawSprite("touch_joystick_bg",
                    new Rectangle((gameInput.ConvertTouchPositionToNativeResolution(leftAnchorTouch.Position) - jSize / 2f).ToPoint(), jSize.ToPoint()),
                    jColor);

                DrawSprite("touch_joystick",
                    new Rectangle((leftJoystickPosition - jJoystickSize / 2f).ToPoint(), jJoystickSize.ToPoint()),
                    jColor);
            }
            if (rightAnchorTouch.IsValid)
            {
                DrawSprite("touch_joystick_bg",
                    new Rectangle((gameInput.ConvertTouchPositionToNativeResolution(rightAnchorTouch.Position) - jSize / 2f).ToPoint(), jSize.ToPoint()),
                    jColor);

                DrawSprite("touch_joystick",
                    new Rectangle((rightJoystickPosition - jJoystickSize / 2f).ToPoint(), jJoystickSize.ToPoint()),
                    jColor);
            }
        }
    }

    public void ShouldDrawMobileTutorial(bool value, bool forTentacle)
    {
        // Stored mirrored: with SwapControls a tentacle hint goes on the left, where the aim stick
        // is.
        tutorialForTentacle = (SwapControls) ? !forTentacle : forTentacle;
        drawMobileTutorial = value;
    }

    /// <summary>
    /// Draws a stick base at one sixth (movement) or five sixths (tentacle) of the width at
    /// mid-height, with a finger circling it at radius 20 and angle engine.time times 5.
    /// </summary>
    private void DrawMobileTutorial(BatchManager batches)
    {
        float offsetDist = 20f;
        float moveSpeed = 5f;

        if (!tutorialForTentacle)
        {
            engine.Sprites["Touch/touch_joystick_bg"].Sprite.Draw(new Vector2(engine.PixelWidth / 6f, engine.PixelHeight / 2f), new Color(Color.White, 0.25f ));
            engine.Sprites["Touch/tutorial_finger"].Sprite.Draw(new Vector2((engine.PixelWidth / 6f) + offsetDist * MathF.Cos((float)engine.time * moveSpeed), (engine.PixelHeight / 2f) + offsetDist * MathF.Sin((float)engine.time * moveSpeed)), Color.White);
        }
        else
        {
            engine.Sprites["Touch/touch_joystick_bg"].Sprite.Draw(new Vector2((engine.PixelWidth * 5f) / 6f, engine.PixelHeight / 2f), new Color(Color.White, 0.25f ));
            engine.Sprites["Touch/tutorial_finger"].Sprite.Draw(new Vector2((engine.PixelWidth * 5f) / 6f + offsetDist * MathF.Cos((float)engine.time * moveSpeed), (engine.PixelHeight / 2f) + offsetDist * MathF.Sin((float)engine.time * moveSpeed)), Color.White);
        }
    }

    /// <summary>
    /// Three-piece button: 6 px end caps at a fixed 45 px height and a middle stretched over the
    /// rest; width 170 leaves a 158 px middle.
    /// </summary>
    private void DrawInteractButton(Rectangle rect, Color color)
    {
        int tip = 6;
        int height = 45;
        
        DrawSprite("touch_interact_left", new Rectangle(rect.X, rect.Y, tip, height), color, true);
        DrawSprite("touch_interact_right", new Rectangle(rect.X + rect.Width - tip, rect.Y, tip, height), color, true);
        
        DrawSprite("touch_interact_bg", new Rectangle(rect.X + tip, rect.Y, rect.Width - 2 * tip, rect.Height), color, true);
    }

    private void DrawPlaceholderControl(BatchManager batches, Rectangle rect, string text, bool drawRectangle = false, bool animate = false)
    {
        // With animate, alpha oscillates by 0.1 around 0.5 at engine.time times 20.
        var bgColor = new Color(Color.WhiteSmoke, 0.5f + ((!animate) ? 0f : 0.1f * MathF.Cos((float)engine.time * 20f)));
        var bgTextColor = Color.White;
        
        if (drawRectangle)
        {
            batches.pixelBatch.DrawFrame(rect, bgColor);
        }
        
        backgroundSprite.Draw(rect.Location.ToVector2(), bgColor, rect.Size.ToVector2());
    }

    private Sprite GetSprite(string name)
    {
        // All touch sprites live under the Touch/ folder, and the first frame is used.
        return engine.Sprites["Touch/" + name][0];
    }

    /// <summary>
    /// Centres a 50 px square icon horizontally and aligns it to the top; a 70 px wide button gives
    /// delta 20, so the icon starts 10 px in.
    /// </summary>
    private Rectangle GetSkillIconRectangle(Rectangle targetRectangle)
    {
        // Rect for skill action
        int width = 50;
        int delta = (targetRectangle.Width - width);

        return new Rectangle(targetRectangle.X + (int)(delta / 2f), targetRectangle.Y, width, width);
    }

    private void DrawSprite(string name, Rectangle targetRectangle, Color color, bool animate = false)
    {
        Sprite s = GetSprite(name);
        // The X term reduces to X + Width/2 and Y to Y + Height/2, placing the sprite at the
        // rectangle centre, scaled by rectangle size over sprite size. With animate, alpha swings
        // 0.4 around the colour's own alpha.
        s.Draw(new Vector2(targetRectangle.X + (s.Width / 2f) - (s.Width - targetRectangle.Width) / 2f, targetRectangle.Y + (s.Height / 2f) - (s.Height - targetRectangle.Height) / 2f), 
            (!animate) ? color : new Color(color, color.ToVector4().W + .4f * MathF.Sin((float)engine.time * 20f)),
            targetRectangle.Width / s.Width, targetRectangle.Height / s.Height);
    }

    /// <summary>
    /// Distance for full deflection shrinks as the setting rises: 20 × (11 - 5) = 120 px at the
    /// default 5, 20 px at 10, 200 px at 1.
    /// </summary>
    public float TentacleStickSensitivity => tentacleStickSensitivity * (11 - TentacleStickSensitivitySetting);
    private readonly float tentacleStickSensitivity = 20f;
    public int TentacleStickSensitivitySetting = 5;
    /// <summary>
    /// Not impersonating: 100 × 6 × 2.5 / NodeCount at the default setting, e.g. 300 px for 5
    /// nodes, so bodies with more nodes need shorter drags. Impersonating: 100 × 0.5 × 6 = 300 px.
    /// </summary>
    public float MovementStickSensitivity => movementStickSensitivity * (Monster.isImpersonating ? 0.5f : 1f) * (11 - MovementStickSensitivitySetting) * (Monster.isImpersonating ? 1f : 2.5f / Monster.NodeCount);
    private readonly float movementStickSensitivity = 100f;
    public int MovementStickSensitivitySetting = 5;

    private Vector2 mainNodeVelocity;

    /// <summary>
    /// From near rest (cached velocity below 1) a fixed 50 px gives full deflection; once moving,
    /// or when impersonating or with no nodes, the formula above applies.
    /// </summary>
    private float GetMovementStickSensitivity()
    {
        if (Monster.NodeCount == 0 || Monster.isImpersonating) return MovementStickSensitivity;
        MonsterNode mainNode = Monster.allNodes[0];

        if (mainNodeVelocity.Length() < 1f)
        {
            return 50f;
        }

        return MovementStickSensitivity;
    }

    /// <summary>
    /// Copies one layout set into the active rectangles; touch handling and drawing use whichever
    /// was copied last.
    /// </summary>
    private void ReloadLayout()
    {
        if (IsTablet)
        {
            pauseRequestRectangle = tabletPauseRequestRectangle;
            roarRectangle = tabletRoarRectangle;
            impersonationRectangle = tabletImpersonationRectangle;
            interactRectangle = tabletInteractRectangle;
            leftSideActionRectangle = tabletLeftSideActionRectangle;
            rightSideActionRectangle = tabletRightSideActionRectangle;
        }
        else
        {
            pauseRequestRectangle = phonePauseRequestRectangle;
            roarRectangle = phoneRoarRectangle;
            impersonationRectangle = phoneImpersonationRectangle;
            interactRectangle = phoneInteractRectangle;
            leftSideActionRectangle = phoneLeftSideActionRectangle;
            rightSideActionRectangle = phoneRightSideActionRectangle;
        }
    }
}
