/*
 * Callback signature reporting a key prompt's final state and its captured key combination.
 */
using Monster.Engine.Input;
using Monster.Engine.UI.Popups;

namespace Monster.Engine.UI
{
    public delegate void KeyPromptCloseEvent(KeyPromptState state, KeyCombinationValue keyCombination);
}
