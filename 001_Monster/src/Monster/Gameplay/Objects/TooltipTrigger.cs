/*
 * Shows a localized tooltip on the player HUD while a circuit state is on, either every frame or
 * only when a player body touches a trigger circle. The message has a keyboard text and a gamepad
 * text. Each is turned into two glyph strings: one using the monster controls layout and one using
 * the human controls layout. That gives four prebuilt strings. Update re-parses them when the
 * gamepad vendor changes, and re-points the active pair when the input type changes. When
 * disableAfterUse is set, a touch counts down a few updates and then switches the circuit state
 * off, which also removes the trigger body.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.Input.ControlsLayouts;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;
using Savable = System.Collections.Generic.Dictionary<string, object>;

namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// Registered only on the UPDATE layer, so its triggers get Update and locale reloads but no
    /// draw calls.
    /// </summary>
    public class TooltipTriggerSystem : ObjectSystem<TooltipTrigger>, ISaveable
    {
        private GameSystem game;
        /// <summary>
        /// Filled by Add in the order objects are created or loaded; Update and ReloadLocale walk
        /// it in that order.
        /// </summary>
        protected readonly List<TooltipTrigger> entities = new List<TooltipTrigger>();
        protected override int EntitiesCount => entities.Count;

        public TooltipTriggerSystem()
            : base(ObjectTypeOrder.TOOLTIP_TRIGGER, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.TOOLTIP_TRIGGER);
        }

        public override void Add(TooltipTrigger obj)
        {
            entities.Add(obj);
        }

        public override void InitializeForLoad(GameSystem game)
        {
            this.game = game;
        }

        public override void ReloadLocale()
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].ReloadLocale();
            }
        }
        
        public override void Update()
        {
            for (int i = 0, count = entities.Count; i < count; i++)
            {
                entities[i].Update();
            }
        }

        /// <summary>
        /// Saves the trigger list as references, bound before initialization; each trigger's own
        /// Data model stores its fields.
        /// </summary>
        public class Data : ObjectSystemData<TooltipTriggerSystem>
        {
            [BindData(DataBindMode.PRE_INIT)] public RefList entities;

            public override void OnSave(DataInstances instances, TooltipTriggerSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, TooltipTriggerSystem system)
            {
                LoadData(instances, game, system);
            }
        }
    }

    public class TooltipTrigger : GameObject, ISaveable
    {
        /// <summary>
        /// Matches a controls token such as "[[controls:jump]]" and captures the name in group 1.
        /// Only ASCII letters and digits are allowed in the name, so any other token stays in the
        /// text as literal characters.
        /// </summary>
        private static readonly Regex controlsConfigPattern = new Regex(@"\[\[controls\:([a-zA-Z0-9]+)\]\]", RegexOptions.Compiled);

        private GameSystem game;
        private int radius;
        private Vector2 position;
        private bool isTriggeredByPhysics;
        /// <summary>
        /// Records which input type the active message pair was chosen for; Update compares it with
        /// the live input type each frame.
        /// </summary>
        private bool initializedForGamepad;
        private bool isTriggeredByImpersonation;
        private Body body;
        /// <summary>
        /// Set by a player collision only when disableAfterUse is on; it keeps the countdown below
        /// running in Update.
        /// </summary>
        private bool hasCollided;
        /// <summary>
        /// Counts down one per Update after a touch; reaching zero switches the circuit state off.
        /// </summary>
        private int collisionFrames;

        private LocToken msgKB;
        private LocToken msgGamepad;

        /// <summary>
        /// Four reusable buffers: keyboard or gamepad, each with the monster layout or, in the
        /// Impersonation pair, the human layout.
        /// </summary>
        private GlyphedString parsedMessageForKB;
        private GlyphedString parsedMessageForGamepad;

        private GlyphedString parsedMessageForKBImpersonation;
        private GlyphedString parsedMessageForGamepadImpersonation;

        /// <summary>
        /// These point at two of the four buffers above, not copies, so re-parsing a buffer updates
        /// the shown text too.
        /// </summary>
        private GlyphedString message;
        private GlyphedString messageImpersonation;

        public bool IsTriggered { get; private set; }

        private State state;
        private Action<string, MatchCollection> kbParseEvaluator;
        private Action<string, MatchCollection> gamepadParseEvaluator;
        private Action<string, MatchCollection> kbParseEvaluatorImpersonation;
        private Action<string, MatchCollection> gamepadParseEvaluatorImpersonation;

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new TooltipTriggerSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public override CircuitNode CircuitNode => state;
        private bool disableAfterUse = true;
        /// <summary>
        /// Gamepad vendor the glyphs were last built for; starts as AUTO and is overwritten on
        /// every ReloadLocale.
        /// </summary>
        private ControllerVendorCode initializedForVendor = ControllerVendorCode.AUTO;

        public TooltipTrigger()
            : base(Interface.CIRCUIT_OBJECT) { }

        /// <summary>
        /// Builds a closure that rewrites one buffer from a translated string and its token
        /// matches. Example: for "Press [[controls:jump]] now", the match sits at index 6 and is 17
        /// long. "Press " is appended, then the glyph for "jump" from the given layout, then idx
        /// becomes 23 and " now" is appended.
        /// </summary>
        private Action<string, MatchCollection> CreateParseEvaluator(
            GlyphedString str,
            bool forGamepad,
            PlayerControlsLayout controls
        ) {
            return (source, matchCollection) =>
            {
                int idx = 0;
                // Begin restarts the buffer, so each call replaces the earlier text instead of
                // adding to it.
                str.Begin(game.Engine.Localization.DefaultFont);
                foreach (Match match in matchCollection)
                {
                    int len = match.Index - idx;
                    // Two tokens that sit side by side give a zero-length gap, so nothing is
                    // appended between them.
                    if (len > 0)
                    {
                        str.AppendParseNL(source.Substring(idx, len));
                    }

                    controls.GetCodeToGlyphedString(match.Groups[1].Value, str, forGamepad);
                    idx = match.Index + match.Length;
                }

                // The tail after the last token is appended here. With no matches idx stays 0, so
                // a non-empty source is appended whole and an empty source leaves the buffer just
                // begun.
                if (idx < source.Length)
                {
                    str.AppendParseNL(source.Substring(idx));
                }
            };
        }

        /// <summary>
        /// Reads state, position, radius and the two trigger flags, so these must already be set
        /// before it runs, as Initialize does first.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            parsedMessageForKB = new GlyphedString(game.Engine, GlyphedString.RECOMMENDED_LENGTH);
            parsedMessageForGamepad = new GlyphedString(game.Engine, GlyphedString.RECOMMENDED_LENGTH);
            parsedMessageForKBImpersonation = new GlyphedString(game.Engine, GlyphedString.RECOMMENDED_LENGTH);
            parsedMessageForGamepadImpersonation = new GlyphedString(game.Engine, GlyphedString.RECOMMENDED_LENGTH);

            // The evaluators must exist before ReloadLocale at the end, because ParseMessage
            // invokes them.
            kbParseEvaluator = CreateParseEvaluator(parsedMessageForKB, false, game.Engine.PlayerControls.monster);
            gamepadParseEvaluator = CreateParseEvaluator(parsedMessageForGamepad, true, game.Engine.PlayerControls.monster);
            kbParseEvaluatorImpersonation = CreateParseEvaluator(parsedMessageForKBImpersonation, false, game.Engine.PlayerControls.human);
            gamepadParseEvaluatorImpersonation = CreateParseEvaluator(parsedMessageForGamepadImpersonation, true, game.Engine.PlayerControls.human);

            // A trigger without physics gets no body; it shows its tooltip from Update whenever
            // the state is on.
            if (isTriggeredByPhysics)
            {
                var point = new PhysicalPoint(position, 1, 1, 1);
                // A static single-point body of the trigger radius that pushes nothing. It only
                // detects the player shell, plus the human shell when impersonation can trigger
                // it.
                body = new SinglePointBody(game.Physics, point, radius, 1, false, 1)
                {
                    IsDynamic = false,
                    collisionFlags = CollisionMask.NONE,
                    collideWith = isTriggeredByImpersonation 
                                    ? CollisionMask.PLAYER_SHELL | CollisionMask.HUMAN_SHELL
                                    : CollisionMask.PLAYER_SHELL,
                    sponge = 0,
                    repel = 0,
                    restitution = 0,
                };
                body.OnCollision += Body_OnCollision;

                // atm an active state equates to an ON state
                if (state.IsOn)
                    body.Activate();
            }

            ReloadLocale();
        }

        public TooltipTrigger Initialize(
            GameSystem game,
            Vector2 position,
            int radius,
            LocToken messageForKB,
            LocToken messageForGamepad,
            bool isTriggeredByPhysics,
            float initState,
            bool disableAfterUse,
            bool isTriggeredByImpersonation
        ) {
            // Creates the circuit state from initState; its IsOn decides below whether the body
            // starts active.
            state = game.Circuit.State(initState);
            this.radius = radius;
            this.position = position;
            this.isTriggeredByPhysics = isTriggeredByPhysics;
            this.disableAfterUse = disableAfterUse;
            this.isTriggeredByImpersonation = isTriggeredByImpersonation;

            this.msgKB = messageForKB;
            this.msgGamepad = messageForGamepad;
            IsTriggered = false;

            InitializeForLoad(game);

            return this;
        }

        public void ReloadLocale()
        {
            var loc = game.Engine.Localization;

            // Stores the current vendor so Update can tell when gamepad glyphs need rebuilding.
            initializedForVendor = game.Engine.Input.GamepadVendor;

            // Both texts are always parsed, so switching input type later only swaps references
            // and needs no re-parse.
            ParseMessage(loc.Translate(msgGamepad), true);
            ParseMessage(loc.Translate(msgKB), false);

            if (initializedForGamepad)
            {
                message = parsedMessageForGamepad;
                messageImpersonation =  parsedMessageForGamepadImpersonation;
            } else {
                message = parsedMessageForKB;
                messageImpersonation = parsedMessageForKBImpersonation;
            }
        }

        private void Body_OnCollision(BodyCollision collision)
        {
            // Only bodies whose userData is a player count; other contacts are ignored.
            if (game.Level.Players.IsPlayer(collision.b.userData))
            {
                IsTriggered = true;

                if (disableAfterUse)
                {
                    hasCollided = true;
                    // A collision during the countdown resets it to 5, so the state turns off only
                    // after five Updates pass without a new reset.
                    collisionFrames = 5;
                }

                // Variant 0 shows the monster-layout text; any other value shows the human-layout
                // text.
                switch ((int)game.Engine.PlayerControls.CurrentVariant)
                {
                    case 0:
                        game.Level.Players.HUD.DisplayTooltip(message);
                        break;
                    default:
                        game.Level.Players.HUD.DisplayTooltip(messageImpersonation);
                        break;
                }

                
            }
        }

        private void ParseMessage(string message, bool isGamepad)
        {
            // The matches are found once and shared by both layout evaluators of the same input
            // type.
            var collection = controlsConfigPattern.Matches(message);

            if (isGamepad)
            {
                gamepadParseEvaluatorImpersonation(message, collection);
                gamepadParseEvaluator(message, collection);
            } else {
                kbParseEvaluatorImpersonation(message, collection);
                kbParseEvaluator(message, collection);
            }
        }

        public void Update()
        {
            // While off, the body is pulled out of physics and nothing is displayed. This is how
            // the trigger disables itself after the countdown sets the state to 0.
            if (!state.IsOn)
            {
                if (body != null && body.IsActive)
                    body.RemoveReferences();

                return;
            }

            // Brings the body back when the circuit turns the state on again.
            if (body != null && !body.IsActive && isTriggeredByPhysics)
            {
                body.IsDynamic = false;
                body.Activate();
            }

            var hud = game.Level.Players.HUD;
            var isGamepad = game.Engine.Input.IsInputType(InputType.GAMEPAD);

            // Glyphs depend on the vendor, so a vendor change rebuilds all four buffers and
            // re-selects the active pair.
            if (initializedForVendor != game.Engine.Input.GamepadVendor)
            {
                ReloadLocale();
            }

            // apply active message to player hud
            if (initializedForGamepad != isGamepad)
            {
                // Only the references change here; the buffers were already parsed for both input
                // types.
                initializedForGamepad = isGamepad;

                if (initializedForGamepad)
                {
                    message = parsedMessageForGamepad;
                    messageImpersonation = parsedMessageForGamepadImpersonation;
                } else {
                    message = parsedMessageForKB;
                    messageImpersonation = parsedMessageForKBImpersonation;
                }
            }

            // Non-physics triggers re-submit the monster-layout message every Update while on,
            // whatever the controls variant.
            if (!isTriggeredByPhysics)
                hud.DisplayTooltip(message);

            if (hasCollided)
            {
                // Kept true for as long as hasCollided is set, even after the countdown has ended.
                IsTriggered = true;
                if (collisionFrames > 0)
                {
                    collisionFrames--;
                    if (collisionFrames == 0)
                        state.SetState(0);
                }
            }
        }

        /// <summary>
        /// Stores the trigger setup and countdown. The two localization tokens are kept as their
        /// token strings because the LocToken fields are not bound directly.
        /// </summary>
        public class Data : DataModel<TooltipTrigger>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public int radius;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 position;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isTriggeredByPhysics;
            [BindData(DataBindMode.PRE_INIT)]
            public bool isTriggeredByImpersonation;
            /// <summary>
            /// Restoring this lets ReloadLocale pick the same message pair that was active when the
            /// game was saved.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT)]
            public bool initializedForGamepad;
            [BindData(DataBindMode.PRE_INIT)]
            public bool disableAfterUse;
            [BindData(DataBindMode.PRE_INIT)]
            public int collisionFrames;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref state;

            public string msgKB;
            public string msgGamepad;

            public override void OnSave(DataInstances instances, TooltipTrigger entity)
            {
                msgKB = entity.msgKB.token;
                msgGamepad = entity.msgGamepad.token;
                SaveData(instances, entity);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, TooltipTrigger entity)
            {
                // The tokens are rebuilt before LoadData, so they exist by the time initialization
                // reaches ReloadLocale.
                entity.msgKB = LocToken.Create(msgKB);
                entity.msgGamepad = LocToken.Create(msgGamepad);
                LoadData(instances, game, entity);
            }
        }
    }
}
