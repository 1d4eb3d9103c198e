using System.Collections.Generic;

namespace Monster.Engine.Input
{
    /// <summary>
    /// One state per key code, shared by every scheme that binds the code, read once per physics
    /// frame in Update. A key going down switches the used input type to its device.
    /// </summary>
    public class KeyCombinationManager
    {
        public readonly GameInput input;
        private readonly Dictionary<GameKeyCode, RawInputState> states = new Dictionary<GameKeyCode, RawInputState>();

        public KeyCombinationManager(GameInput input)
        {
            this.input = input;
        }

        /// <summary>
        /// Registers the code on first use; it is read from the next Update on.
        /// </summary>
        public RawInputState GetInputStateForCode(GameKeyCode code)
        {
            if (!states.TryGetValue(code, out var state))
            {
                state = new RawInputState(code);
                states.Add(code, state);
            }
            return state;
        }

        public void Update()
        {
            foreach (var state in states.Values)
            {
                if (state.Update(input))
                    input.SetTypeUsed(GameInput.GetKeyCodeInputType(state.code));
            }
        }
    }
}
