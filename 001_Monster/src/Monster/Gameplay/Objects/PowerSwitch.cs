/*
 * Runs wall switches that the player flips by dragging a grip, or by an impersonation action, and
 * that drive a circuit State node. PowerSwitchSystem holds every switch and calls each one's
 * Update and Draw once per pass. A push moves the grip along the line between its off and on
 * offsets, and the state flips only once that travel reaches full range. After a flip the switch
 * either adopts the new state as its resting state (toggle), or stays locked away from rest, or
 * counts down and returns by itself (timed). Draw runs the sweeps that animate the grip, light
 * colour and enabled fade, so they only advance while the switch is on camera.
 */
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.SaveState;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public class PowerSwitchSystem : ObjectSystem<PowerSwitch>
    {
        /// <summary>
        /// Save model for the system; it only records which switches belong to it, as a reference
        /// list.
        /// </summary>
        public class Data : ObjectSystemData<PowerSwitchSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;
            public override void OnSave(DataInstances instances, PowerSwitchSystem system) => SaveData(instances, system);
            public override void OnLoad(DataInstances instances, GameSystem game, PowerSwitchSystem system) => LoadData(instances, game, system);
        }

        protected override int EntitiesCount => entities.Count;

        public List<PowerSwitch> entities = new List<PowerSwitch>();

        /// <summary>
        /// Registers the system in the update layer and the level-background draw layer, which
        /// match the Update and DrawLevelBackground overrides below.
        /// </summary>
        public PowerSwitchSystem() : base(ObjectTypeOrder.SWITCH)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.SWITCH);
            SetLayer(ObjectLayers.LEVEL_BG, ObjectTypeOrder.SWITCH);
        }

        public override void InitializeForLoad(GameSystem game) { }

        public override void Add(PowerSwitch obj)
        {
            entities.Add(obj);
        }

        public override void Update()
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
            {
                entities[i].Update();
            }
        }

        public override void DrawLevelBackground(BatchManager batches)
        {
            for (int i = 0, count = entities.Count; i < count; ++i)
            {
                entities[i].Draw(batches);
            }
        }
    }

    public class PowerSwitch : GameObject, ISaveable
    {
        /// <summary>
        /// Save model for one switch; PRE_INIT fields are restored before InitializeForLoad runs,
        /// and the two TimeTrackers are bound after it, so they overwrite the fresh trackers that
        /// InitializeCore builds.
        /// </summary>
        public class Data : DataModel<PowerSwitch>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public PowerSwitchSettings settings;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 gripMovementNormal;
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.TimeTracker timeoutTracker = new CopiedData.TimeTracker { };
            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.TimeTracker changeCooldown = new CopiedData.TimeTracker { p = 0.5f };
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 position;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref state;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref enabledState;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isNormalOn;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isTimed;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isToggle;
            [BindData(DataBindMode.PRE_INIT)]
            public float timeout;
            [BindData(DataBindMode.PRE_INIT)]
            public float internalEnabled;
            [BindData(DataBindMode.PRE_INIT)]
            public int soundVariant;

            public override void OnSave(DataInstances instances, PowerSwitch powerSwitch) => SaveData(instances, powerSwitch);
            public override void OnLoad(DataInstances instances, GameSystem game, PowerSwitch powerSwitch) => LoadData(instances, game, powerSwitch);
        }

        /// <summary>
        /// Each switch can build its own parent system, readied through the same load path the save
        /// data uses.
        /// </summary>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new PowerSwitchSystem();
            system.InitializeForLoad(game);
            return system;
        }

        /// <summary>
        /// Used as the force divisor in UpdateState, as the point size of the grip body and as the
        /// light-fade gain in Draw.
        /// </summary>
        private const float threshold = 10;
        /// <summary>
        /// Full grip travel away from its rest offset; feedbackPosition must reach plus or minus
        /// this value for a push to flip the state.
        /// </summary>
        private const float feedback = 12;

		private static readonly string[] timerPaths = { "sounds/switches/switch_countdown_1", "sounds/switches/switch_countdown_2" };

        /// <summary>
        /// Indexed by PowerSwitchVariant in Initialize; the Detonator and light-less Lever entries
        /// use empty light sprite paths, which InitializeCore turns into null so that Draw skips
        /// the lights.
        /// </summary>
        private static readonly PowerSwitchSettings[] powerSwitchModes = {
            // Normal
            new PowerSwitchSettings{
                backgroundSprite = "Objects/switch_background",
                lightSpriteOn = "Objects/switch_light_on",
                lightSpriteOff = "Objects/switch_light_off",
                gripSprite = "Objects/switch_handle",
                isGripRotated = false,
                gripInBackground = false,
                gripOffsetOn = new Vector2(0, 6),
                gripOffsetOff = new Vector2(0, -6),
                lightOffsetOn = new Vector2(0, 10),
                lightOffsetOff = new Vector2(0, -11),
                colorOn = Color.LimeGreen,
                colorOff = Color.Orange
            },
            // Rotary
            new PowerSwitchSettings{
                backgroundSprite = "Objects/switch_background_lever",
                lightSpriteOn = "Objects/switch_lever_light_on",
                lightSpriteOff = "Objects/switch_lever_light_off",
                gripSprite = "Objects/switch_lever",
                isGripRotated = true,
                gripInBackground = true,
                gripOffsetOn = new Vector2(-16, -16),
                gripOffsetOff = new Vector2(16, -16),
                lightOffsetOn = new Vector2(-6, -4),
                lightOffsetOff = new Vector2(6, -4),
                colorOn = Color.LimeGreen,
                colorOff = Color.Orange
            },
            // Detonator
            new PowerSwitchSettings{
                backgroundSprite = "Objects/switch_background_detonator",
                lightSpriteOn = "",
                lightSpriteOff = "",
                gripSprite = "Objects/switch_detonator",
                isGripRotated = false,
                gripInBackground = true,
                gripOffsetOn = new Vector2(0, -2),
                gripOffsetOff = new Vector2(0, -8),
                lightOffsetOn = new Vector2(0, 0),
                lightOffsetOff = new Vector2(0, 0),
                colorOn = Color.Black,
                colorOff = Color.Black
            },
            // Lever (no lights)
            new PowerSwitchSettings{
                backgroundSprite = "Objects/switch_background_lever",
                lightSpriteOn = "",
                lightSpriteOff = "",
                gripSprite = "Objects/switch_lever",
                isGripRotated = true,
                gripInBackground = true,
                gripOffsetOn = new Vector2(-16, -16),
                gripOffsetOff = new Vector2(16, -16),
                lightOffsetOn = new Vector2(-6, -4),
                lightOffsetOff = new Vector2(6, -4),
                colorOn = Color.LimeGreen,
                colorOff = Color.Orange
            }
        };


        private PowerSwitchSettings settings;
        private GameSystem game;
        Sprite powerSwitch;
        SpriteCollection switchLightSpriteOn;
        SpriteCollection switchLightSpriteOff;
        Sprite switchGrip;
        private Vector2 position;
        private Vector2 gripMovementNormal;
        private Logic.Nodes.State state;
        private Logic.Nodes.State enabledState;
        private bool isToggle;
        private float timeout;
        private bool isNormalOn;
        private bool isTimed;
        /// <summary>
        /// Starts true so no countdown sound plays until a push in UpdateState clears it.
        /// </summary>
        private bool isTimerSoundPlayed = true;
        private float internalEnabled;
        private int soundVariant;
        /// <summary>
        /// Frames left before the grip is treated as released; refreshed to 5 on every held
        /// interaction and counted down in Update.
        /// </summary>
        private int isHolding = 0;
        private SweepFloat feedbackPosition;
        private SweepVector2 gripSweep;
        private TimeTracker timeoutTracker;
        private TimeTracker changeCooldown;
        private SweepFloat colorSweep;
        private SweepFloat enabledSweep;
        private Light switchLight;
        private SoundDescription gripSound;
        private SoundDescription timerSound;
        private SinglePointBody gripBody;
        private AABB aabb;

        public override CircuitNode CircuitNode => state;

        public CircuitNode EnabledState => enabledState;

        public override bool _Interactive_DisablesCloak => false;
        /// <summary>
        /// Cobweb interaction is allowed only while the switch sits in its resting state and is
        /// enabled.
        /// </summary>
        public override bool _Interactive_CanInteractWithCobweb => state.IsOn == isNormalOn && enabledState.IsOn;

        public override bool _Interactive_CanInteract => changeCooldown.GetCustomProgress(0.6f) < 1f || changeCooldown.IsFinished;

        public Vector2 Position => position;

        public PowerSwitch()
            : base(132864u)
        {

        }

        public void InitializeForLoad(GameSystem system)
        {
            // Load path: every field that InitializeCore reads (settings, state, enabledState,
            // isTimed, isNormalOn, timeout, soundVariant, position) must already be restored from
            // Data, and the cooldown is fixed at 0.5.
            this.InitializeCore(system, 0.5f);
        }

        /// <summary>
        /// Fresh-placement path; the starting state becomes the resting state isNormalOn, and the
        /// circuit nodes are created here before InitializeCore reads them.
        /// </summary>
        public PowerSwitch Initialize(GameSystem game, Vector2 position, bool isOn, bool isTimed, float timeout, int soundVariant, PowerSwitchVariant switchVariant, bool isToggle, bool isEnabled, float stateChangeCooldown)
        {
            this.position = position;
            this.isToggle = isToggle;
            this.soundVariant = soundVariant;
            this.timeout = timeout;
            this.isTimed = isTimed;

            this.settings = powerSwitchModes[(int)switchVariant];

            // Unit direction from the off offset to the on offset; Normal mode gives (0,12), which
            // becomes (0,1), and Rotary gives (-32,0), which becomes (-1,0).
            gripMovementNormal = (settings.gripOffsetOn - settings.gripOffsetOff).SafeNormalize();

            isNormalOn = isOn;
            this.state = game.Circuit.State(isOn);
            this.enabledState = game.Circuit.State(isEnabled);

            InitializeCore(game, stateChangeCooldown);

            return this;
        }

        private void InitializeCore(GameSystem game, float stateChangeCooldown)
        {
            this.game = game;

            powerSwitch = game.Engine.Sprites[settings.backgroundSprite].Sprite;

            // An empty path means this mode has no light sprites.
            switchLightSpriteOn = settings.lightSpriteOn.Length > 0 ? game.Engine.Sprites[settings.lightSpriteOn] : null;
            switchLightSpriteOff = settings.lightSpriteOff.Length > 0 ? game.Engine.Sprites[settings.lightSpriteOff] : null;
            switchGrip = game.Engine.Sprites[settings.gripSprite].Sprite;

            // A non-timed switch that starts away from its resting state begins disabled, the same
            // lock that Update applies after a flip.
            internalEnabled = !isTimed && state.IsOn != isNormalOn ? 0 : 1; // If not timed and are opposite states, disable during the state change
            changeCooldown = new TimeTracker(game.Engine, stateChangeCooldown);

            // Starting brightness is the internal enable times the circuit enable value.
            var tempEn = internalEnabled * enabledState.Value;
            // feedbackPosition starts at 0, so GetGripPosition, called on the next line, returns
            // the rest offset of the current state.
            feedbackPosition = new SweepFloat(game.Engine, 0, feedback * 1.25f);
            gripSweep = new SweepVector2(game.Engine, GetGripPosition(), 50);
            timeoutTracker = new TimeTracker(game.Engine, timeout);
            colorSweep = new SweepFloat(game.Engine, state.Value, 2);
            enabledSweep = new SweepFloat(game.Engine, tempEn, 1f);

            var physicalPoint = new PhysicalPoint(gripSweep.current, threshold, 1, 1);

            // The body collides with nothing and is only flagged INTERACTIVE so it can be grabbed;
            // userData points back to this switch, and Update toggles that flag to turn grabbing
            // on or off.
            gripBody = new SinglePointBody(game.Physics, physicalPoint, feedback, 1, false, 1)
            {
                collideWith = CollisionMask.NONE,
                collisionFlags = CollisionMask.INTERACTIVE,
                grabImportance = GrabPriority.SECONDARY | GrabPriority.CLOAK,
                userData = this,
                sponge = 0,
                IsDynamic = false,
            };


            gripBody.Activate();

            aabb = new AABB();
            // Box around the switch, tested against the camera in Draw to skip work when off
            // screen.
            aabb.Update(position, 32);
            // The light sits midway between the two light offsets, tinted between the off and on
            // colours by the state value and dimmed by the enable value.
            switchLight = new Light(game, game.Lighting, position + (settings.lightOffsetOn + settings.lightOffsetOff) * 0.5f,
                48, 16, Color.Multiply(Color.Lerp(settings.colorOff, settings.colorOn, state.Value), tempEn));
            gripSound = game.SoundSystem.FindSoundDescription("sounds/switches/switch");
            // soundVariant picks one of the two countdown sounds by remainder, so 3 selects the
            // second path.
            timerSound = game.SoundSystem.FindSoundDescription(timerPaths[soundVariant % timerPaths.Length]);
        }

        /// <summary>
        /// Returns the world grip position: the rest offset of the current state plus the push
        /// travel along gripMovementNormal, kept inside the box spanned by the two offsets.
        /// </summary>
        Vector2 GetGripPosition()
        {
            Vector2 gripPos = (state.IsOn ? settings.gripOffsetOn : settings.gripOffsetOff) + feedbackPosition.current * gripMovementNormal;

            float minX = Math.Min(settings.gripOffsetOff.X, settings.gripOffsetOn.X);
            float maxX = Math.Max(settings.gripOffsetOff.X, settings.gripOffsetOn.X);
            float minY = Math.Min(settings.gripOffsetOff.Y, settings.gripOffsetOn.Y);
            float maxY = Math.Max(settings.gripOffsetOff.Y, settings.gripOffsetOn.Y);

            // Example in Normal mode while on: feedback -6 gives (0,6)+(0,-6)=(0,0), while
            // feedback +12 gives (0,18), which is clamped to (0,6), so the grip cannot move past
            // either end.
            gripPos.X = MathHelper.Clamp(gripPos.X, minX, maxX);
            gripPos.Y = MathHelper.Clamp(gripPos.Y, minY, maxY);

            return position + gripPos;
        }

        public void Update()
        {
            // Despite its name, same is true when the state differs from the resting state
            // isNormalOn.
            var same = !(state.IsOn == isNormalOn);

            colorSweep.target = state.Value;

            if (isTimed)
            {
                // Once the timeout elapses with the switch still away from rest, it clicks back to
                // its resting state.
                if (timeoutTracker.IsFinished)
                {
                    if (same)
                    {
                        game.SoundSystem.PlayOneShot(position, 1, gripSound);
                        ChangeState(isNormalOn ? 1 : 0);
                    }
                }

                // The countdown sound plays once, when under 2 seconds remain and the switch is
                // still away from rest.
                bool playTimerSound = (!isTimerSoundPlayed && timeoutTracker.Period - timeoutTracker.ProgressSeconds < 2f) && same;
                if (playTimerSound)
                {
                    game.SoundSystem.PlayOneShot(position, 1, timerSound);
                    isTimerSoundPlayed = true;
                }

            }
            else if (same)
            {
                // In toggle mode the new state becomes the resting state, so same turns false on
                // the next Update.
                if (isToggle)
                {
                    isNormalOn = state.IsOn;
                }
                // A non-toggle switch that has been flipped away from rest disables itself once
                // its colour target reaches the flipped value; it is re-enabled only when the
                // state returns to rest, which the else branch handles.
                if (colorSweep.target == (isNormalOn ? 0 : 1) && internalEnabled == 1)
                {
                    internalEnabled = 0;
                }
            }
            else
            {
                internalEnabled = 1;
            }

            enabledSweep.target = internalEnabled * enabledState.Value;

            if (changeCooldown.Period > 1f) // if period is > 1s, grip will be disabled during the state change
            {
                // While the cooldown runs, the target becomes 0, which also removes the
                // INTERACTIVE flag below.
                enabledSweep.target *= changeCooldown.IsFinished ? 1 : 0;
            }

            // Below 0.01 the grip can no longer be grabbed.
            if (enabledSweep.target < 0.01f)
                gripBody.collisionFlags &= ~CollisionMask.INTERACTIVE;
            else
                gripBody.collisionFlags |= CollisionMask.INTERACTIVE;

            // The physics body follows the animated grip position, and only moves when that
            // position has changed.
            if (gripBody.center.Position != gripSweep.current)
                gripBody.MoveTo(gripSweep.current);

            if (isHolding > 0)
                isHolding--;

        }
        /// <summary>
        /// All state changes go through here so that toggle mode keeps isNormalOn in step with the
        /// circuit.
        /// </summary>
        void ChangeState(float v)
        {
            state.SetState(v);

            if (isToggle)
            {
                isNormalOn = state.IsOn;
            }
        }

        public void Draw(BatchManager batches)
        {
            // Off screen, every sweep snaps to its target and nothing is drawn, so animations do
            // not replay when the camera returns.
            if (!aabb.Overlaps(game.Camera.BoundsWithinChamber))
            {
                gripSweep.current = gripSweep.target;
                colorSweep.current = colorSweep.target;
                enabledSweep.current = enabledSweep.target;
                return;
            }

            // The grip target is recomputed each visible frame from the state and the current
            // push.
            gripSweep.target = GetGripPosition();
            gripSweep.ProcessIndepLinear();

            // Modes with gripInBackground draw the grip under the background sprite, the others
            // draw it on top further down.
            if (settings.gripInBackground)
                RenderGrip(batches);


            powerSwitch.Draw(position, Color.White);

            int id;
            // In the last 2 seconds of a timed flip the light blinks: 1.5 s left gives a=0.75 and
            // int(15)%2=1 (on), while 1.45 s left gives int(14.5)=14, so 14%2=0 (off), which
            // toggles every 0.1 s.
            if (isTimed && timeoutTracker.Period - timeoutTracker.ProgressSeconds < 2f && isNormalOn != state.IsOn)
            {
                var a = ((timeoutTracker.Period - timeoutTracker.ProgressSeconds) * 0.5f);
                var b = (int)(20 * a) % 2;
                switchLight.intensity = b;
            }
            else
            {
                switchLight.intensity = 1f;
            }

            colorSweep.ProcessLinear();
            enabledSweep.ProcessLinear();

            // Sprite frame 1 when the state is at least half on, otherwise frame 0.
            id = state.Value >= 0.5f ? 1 : 0;

            if (switchLightSpriteOn != null && switchLightSpriteOff != null)
            {
                if (enabledSweep.current > 0)
                {
                    // The light reaches full strength once enabledSweep reaches 0.1 (threshold 10
                    // times 0.1 is 1); alpha is then forced opaque.
                    switchLight.color = Color.Lerp(settings.colorOff, settings.colorOn, colorSweep.current) * Math.Min(1f, threshold * enabledSweep.current);

                    switchLight.color.A = 255;

                    switchLightSpriteOn[id].Draw(position + settings.lightOffsetOn, settings.colorOn);
                    switchLightSpriteOff[id].Draw(position + settings.lightOffsetOff, settings.colorOff);

                    this.game.Lighting.DrawLight(switchLight);
                }
                else
                {
                    // Disabled switches show fixed frames, 0 for the on lamp and 1 for the off
                    // lamp, and cast no light.
                    switchLightSpriteOn[0].Draw(position + settings.lightOffsetOn, settings.colorOn);
                    switchLightSpriteOff[1].Draw(position + settings.lightOffsetOff, settings.colorOff);
                }
            }

            // The push travel eases back to 0 only after the grip has been released for 5 updates.
            if (isHolding == 0)
            {
                feedbackPosition.target = 0;
                feedbackPosition.ProcessLinear();
            }

            if (!settings.gripInBackground)
                RenderGrip(batches);

            if (game.Engine.Settings.debugTentacleRange.Value)
                batches.pixelBatch.PutRect(gripBody.AABB, Color.Yellow);

        }

        private void RenderGrip(BatchManager batches)
        {
            // Rotated grips are drawn from the switch centre, pointing toward the animated grip
            // position.
            if (settings.isGripRotated)
            {
                // Kind of cheap solution
                // Variable gripMovementNormal cannot be used because
                // its value is dependent on movement direction.
                // For example: instead of parentheses A->B should be used B->A.
                // The problem is that we do not have required positions here.
                var normal = (gripSweep.current - position).SafeNormalize();
                switchGrip.DrawRotated(position, normal, Color.White);
            }
            else
            {
                switchGrip.Draw(gripSweep.current, Color.White);
            }
        }

        #region Interactive
        public override void _Interactive_OnStartInteraction(MonsterNode node, Body own) { /* Do nothing */ }

        /// <summary>
        /// Each held frame refreshes isHolding and releases the grab once interaction is no longer
        /// allowed; pushes are applied only after the cooldown ends.
        /// </summary>
        public override Body _Interactive_OnContinueInteraction(MonsterNode node, Body own, Vector2 force, out bool forceRelease)
        {
            isHolding = 5;
            forceRelease = !this._Interactive_CanInteract;

            if (changeCooldown.IsFinished)
                UpdateState(force);

            return gripBody;
        }

        public override void _Interactive_OnStopInteraction(MonsterNode node, Body own) { /* Do nothing */ }

        /// <summary>
        /// The prompt appears only when the grip is settled, the switch is at rest and it is
        /// enabled, the same conditions that UpdateState requires.
        /// </summary>
        public override bool _ImpersonationInteractive_CanDisplayPrompt => gripSweep.current == gripSweep.target
            && state.IsOn == isNormalOn && enabledState.IsOn;

        public override void _ImpersonationInteractive_OnImpersonationInteraction(GameObject interacting, Vector2 direction)
        {
            if (changeCooldown.IsFinished)
            {
                // Presets full travel in the flipping direction (-12 when on, +12 when off), so
                // UpdateState with zero force meets the threshold and flips at once.
                feedbackPosition.current = state.IsOn ? -feedback : feedback;
                UpdateState(Vector2.Zero);
            }
        }

        void UpdateState(Vector2 force)
        {
            // Pushes count only when the grip has settled, the switch is in its resting state and
            // it is enabled.
            if (gripSweep.current == gripSweep.target && state.IsOn == isNormalOn && enabledState.IsOn)
            {
                float forceMagnitude = Vector2.Dot(force, gripMovementNormal);

                // The force is projected onto the grip axis and scaled: a component of 5 adds
                // 5/10*12=6, and the sum is clamped to plus or minus 12.
                feedbackPosition.current = MathHelper.Clamp(feedbackPosition.current + forceMagnitude / threshold * feedback, -feedback, feedback);

                if (state.IsOn)
                {
                    // When on, the grip must be pushed fully toward the off end, against the
                    // normal, to flip.
                    if (feedbackPosition.current <= -feedback)
                    {
                        ChangeState(0);
                        changeCooldown.Set();
                        game.SoundSystem.PlayOneShot(position, 1, gripSound);
                    }

                    // For timed switches every accepted push, not only the one that flips, clears
                    // the sound flag and calls Set on the timeout tracker.
                    if (isTimed)
                    {
						isTimerSoundPlayed = false;

                        timeoutTracker.Set();
                    }
                }
                else if (!state.IsOn)
                {
                    // When off, the grip must be pushed fully toward the on end.
                    if (feedbackPosition.current >= feedback)
                    {
                        ChangeState(1);
                        changeCooldown.Set();
                        game.SoundSystem.PlayOneShot(position, 1, gripSound);
                    }

                    if (isTimed)
                    {
						isTimerSoundPlayed = false;

                        timeoutTracker.Set();
                    }
                }
            }
        }

        #endregion
    }
}
