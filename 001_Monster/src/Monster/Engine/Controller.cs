/*
 * Abstract base that holds one actor's input state: a movement vector, an aim point, a set of
 * action flags and an aim mode. Subclasses fill these in Update, draw them in DrawDebug and clear
 * them in Reset.
 */
using Monster.Graphics;

namespace Monster.Engine {
    public abstract class Controller {
        
        public float x;
        public float y;

        public float aimX;
        public float aimY;


        public bool isDefaultAim;

        public bool isMoving;
        public bool isRotating;
        public bool isAlarmed;
        public bool interaction;
        public bool interactionTrigger;
        public bool interactionSpecial;
        public bool offensiveAction;
        public bool defensiveAction;
        public bool utilityAction;
        public bool splitAction;
        public bool impersonation;
        public bool isSneaking;
        public bool isRunning;
        public bool isDroppingWeapon;
        public bool isSwitching;

        public ControllerAimMode aimMode;


        public abstract void Update();

        public abstract void DrawDebug(BatchManager batches);

        public abstract void Reset();

        public bool IsAimMode(ControllerAimMode mode) {
            // aimMode is a bit mask. The method returns true if any bit of mode is set, so passing
            // several flags tests whether any one of them is active.
            return (aimMode & mode) != 0;
        }
        /// <summary>
        /// Clears the movement vector and the flags, but leaves aimX, aimY, aimMode and isSneaking
        /// unchanged.
        /// </summary>
        public void ResetValuesToDefault() {
            x = 0f;
            y = 0f;
            isMoving = false;
            isAlarmed = false;
            isRunning = false;
            isDroppingWeapon = false;
            isDefaultAim = false;
            isSwitching = false;
            isRotating = false;
            interaction = false;
            interactionSpecial = false;
            offensiveAction = false;
            defensiveAction = false;
            splitAction = false;
            utilityAction = false;
            impersonation = false;
            interactionTrigger = false;
        }
    }
}
