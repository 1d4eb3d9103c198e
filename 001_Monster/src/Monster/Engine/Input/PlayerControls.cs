using Microsoft.Xna.Framework;
using Monster.Engine.Input.ControlsLayouts;
using Monster.Graphics;

namespace Monster.Engine.Input
{
    /// <summary>
    /// The player's controller. EngineSystem polls both layouts once per physics frame, so a
    /// layout switched to does not see held keys as new; Update, called by whatever the player
    /// controls, turns the current layout's bindings into the controller values.
    /// </summary>
    public class PlayerControls : Controller
    {
        public readonly MonsterLayout monster;
        public readonly ImpersonationLayout human;

        /// <summary>
        /// Set while the game ignores gameplay keys (menu closing, cutscene, console, game over).
        /// </summary>
        public bool blockNonMenuKeys;
        public bool isActive;
        public bool isActiveWithoutAiming;

        private readonly GameInput input;
        private PlayerControlsLayout current;

        public ControlsVariant CurrentVariant { get; private set; }

        /// <summary>
        /// The layout of the current variant.
        /// </summary>
        public PlayerControlsLayout Player => current;

        public PlayerControls(EngineSystem engine, GameInput input)
        {
            this.input = input;
            monster = new MonsterLayout(engine, engine.KeyCombinationManager);
            human = new ImpersonationLayout(engine, engine.KeyCombinationManager);
            SwitchToVariant(ControlsVariant.MONSTER);
        }

        public void SwitchToVariant(ControlsVariant variant)
        {
            CurrentVariant = variant;
            current = variant == ControlsVariant.IMPERSONATION ? (PlayerControlsLayout)human : monster;
        }

        public void Poll()
        {
            if (monster.MustRebuild)
                monster.Rebuild();
            if (human.MustRebuild)
                human.Rebuild();

            monster.Scheme.Poll();
            human.Scheme.Poll();
        }

        public override void Update()
        {
            float oldAimX = aimX, oldAimY = aimY;
            current.ProcessControls(this);

            isActiveWithoutAiming = isMoving || interaction || interactionSpecial || interactionTrigger
                || offensiveAction || defensiveAction || utilityAction || impersonation || isRunning;
            isActive = isActiveWithoutAiming || oldAimX != aimX || oldAimY != aimY;
        }

        public void UpdateInFrame()
        {
            current.UpdateInFrame(this);
        }

        public override void Reset()
        {
            ResetValuesToDefault();
        }

        public override void DrawDebug(BatchManager batches)
        {
            input.DrawDebug(batches);
        }

        public void RemoveListeners()
        {
            monster.RemoveListeners();
            human.RemoveListeners();
        }

        /// <summary>
        /// smoothing is the 0 to 100 option: 0 follows the stick at once, 100 keeps 90% of the
        /// previous value each update.
        /// </summary>
        public static void ProcessStickSmoothing(int smoothing, Vector2 stick, ref Vector2 smoothed)
        {
            smoothed = Vector2.Lerp(stick, smoothed, MathHelper.Clamp(smoothing, 0, 100) * 0.009f);
        }
    }
}
