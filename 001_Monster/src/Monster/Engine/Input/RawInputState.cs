using Microsoft.Xna.Framework;

namespace Monster.Engine.Input
{
    /// <summary>
    /// The state of one key code: held now, held in the previous update, and its axis value.
    /// </summary>
    public class RawInputState
    {
        public readonly GameKeyCode code;
        public bool state;
        public bool oldState;
        public Vector2 axis;

        public RawInputState(GameKeyCode code)
        {
            this.code = code;
        }

        /// <summary>
        /// Returns true when the code went down in this update.
        /// </summary>
        public bool Update(GameInput input)
        {
            oldState = state;
            state = input.GetAxisValue(code, ref axis);
            return state && !oldState;
        }
    }
}
